/*
 * Parameters of the match event: the pattern, the text to test, the case option and the two
 * next-activity ids. Text holds the raw value, and the [JsonIgnore] _Text holds the value that is
 * matched.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RegexEvents.RegexMatch
{
    public class RegexMatchParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string? RegularExpression { get; set; }

        [ParameterWithVariables]
        public string? Text { get; set; }
        [JsonIgnore]
        public string? _Text { get; set; }
        public List<RegexElement>? Patterns { get; set; }
        public bool StartOfString { get; set; }
        public bool EndOfString { get; set; }
        public bool IgnoreCase { get; set; }
    }
}
