/*
 * Describes how often the preceding piece of a regular expression may repeat and renders that as
 * quantifier text.
 */
namespace RegexEvents
{
    public class RegexQuantifier
    {
        public string? Name { get; set; }
        public string? Character { get; set; }
        public int? Min { get; set; }
        public int? Max { get; set; }
        public bool MinRequired { get; set; }
        public bool MaxRequired { get; set; }
        public string? Info { get; set; }
        public string? QuantifierResult { get {

                // The checks run in order. A shorthand character wins when MinRequired is false.
                // Otherwise Min alone gives "{3}" for 3, and Min of 1 gives nothing. Otherwise
                // MaxRequired gives "{2,5}", or "{2,}" when Max is null.
                if (!MinRequired && Character is not null) return Character ?? string.Empty;
                if (!MaxRequired && Min != 1) return $"{{{Min}}}";
                if (MaxRequired) return $"{{{Min},{Max}}}";
                return "";
            } 
        }

        public RegexQuantifier() { }

        public RegexQuantifier(string name ,string character, int? min, int? max, bool minRequired, bool maxRequired, string info)
        {
            Name = name;
            Character = character;
            Min = min;
            Max = max;
            MinRequired = minRequired;
            MaxRequired = maxRequired;  
            Info = info;
        }

        public RegexQuantifier Clone()
        {
            return new RegexQuantifier(Name, Character, Min, Max, MinRequired, MaxRequired, Info);
        }
    }
}
