/*
 * Describes one building block of a regular expression as opening text, body and closing text,
 * plus whether a quantifier may follow it.
 */
namespace RegexEvents
{
    public class RegexPattern
    {
        public string? Name { get; set; }
        public string? OpeningChar { get; set; }
        public string? Pattern { get; set; }
        public string? ClosingChar { get; set; }
        public string? Info { get; set; }
        public bool CustomBody { get; set; }
        public bool AllowsQuantifiers { get; set; }
        /// <summary>
        /// Null parts join as empty text, and "(", "abc" and ")" give "(abc)".
        /// </summary>
        public string? PatternResult { get { return OpeningChar + Pattern + ClosingChar; } }
        public RegexPattern() { }

        public RegexPattern(string name, string openingChar, string pattern, string closingChar, 
            string info, bool customBody, bool allowsQuantifiers)
        {
            Name = name;
            OpeningChar = openingChar;
            Pattern = pattern;
            ClosingChar = closingChar;
            Info = info;   
            CustomBody = customBody;
            AllowsQuantifiers = allowsQuantifiers;
        }

        public RegexPattern Clone() 
        {
            // Returns a new instance with the same values, so changes to the copy do not touch
            // this one.
            return new RegexPattern(Name, OpeningChar, Pattern, ClosingChar, Info, CustomBody, AllowsQuantifiers);
        }

    }
}
