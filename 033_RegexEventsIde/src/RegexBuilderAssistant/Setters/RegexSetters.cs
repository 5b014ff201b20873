using RegexEvents;

namespace RegexEventsIde.RegexBuilderAssistant.Setters
{
    /// <summary>The patterns and quantifiers the regex builder offers (names are Regex_* translator keys).</summary>
    public static class RegexSetters
    {
        public static List<RegexPattern> Patterns { get; } =
        [
            new("Regex_Text", "(?:", "", ")", null, true, true),
            new("Regex_Digits", "", @"\d", "", null, false, true),
            new("Regex_Alphanumeric", "", @"\w", "", null, false, true),
            new("Regex_Spaces", "", @"\s", "", null, false, true),
            new("Regex_Any", "", ".", "", null, false, true),
            new("Regex_AnyOf", "[", "", "]", null, true, true),
            new("Regex_NoneOf", "[^", "", "]", null, true, true),
            new("Regex_Custom", "", "", "", null, true, false),
        ];

        public static List<RegexQuantifier> Quantifiers { get; } =
        [
            new("Regex_Exactly", null, 1, null, true, false, null),
            new("Regex_BetweenXY", null, 1, 2, true, true, null),
            new("Regex_AtLeastOne", "+", null, null, false, false, null),
            new("Regex_ZeroOrOne", "?", null, null, false, false, null),
            new("Regex_Any", "*", null, null, false, false, null),
        ];

        /// <summary>The body typed for a pattern, as regex text: Text is taken literally, the others as written.</summary>
        public static string Body(RegexPattern pattern, string typed) =>
            pattern.Name == "Regex_Text" ? System.Text.RegularExpressions.Regex.Escape(typed ?? "") : typed;
    }
}
