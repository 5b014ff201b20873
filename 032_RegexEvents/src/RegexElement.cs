/*
 * Pairs one pattern piece with its quantifier and gives the text that the pair adds to a regular
 * expression.
 */
namespace RegexEvents
{
    public class RegexElement
    {
        public RegexPattern Pattern { get; set; }
        public RegexQuantifier Quantifier { get; set; }
        public bool Selected { get; set; }

        public string CompletePattern { 
            get {
                // The quantifier is added only when the pattern allows one, so "[a-z]" with "+"
                // gives "[a-z]+".
                if (Pattern != null  && Pattern.AllowsQuantifiers) return Pattern.PatternResult + Quantifier.QuantifierResult;
                else if(Pattern != null && !Pattern.AllowsQuantifiers) return Pattern.PatternResult ?? "";
                else return "";
            } 
        }

        public RegexElement(RegexPattern pattern, RegexQuantifier quantifier)
        {
            Pattern = pattern;
            Quantifier = quantifier;
        }
    }
}
