/*
 * Parameters of the find event as mapped from the activity's JSON.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RegexEvents.RegexFind
{
    public class RegexFindParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string? RegularExpression { get; set; }

        /// <summary>
        /// Properties marked ParameterWithVariables hold the raw text, and their [JsonIgnore]
        /// underscore twins carry the values the activity actually uses.
        /// </summary>
        [ParameterWithVariables]
        public string? Text { get; set; }
        [JsonIgnore]
        public string? _Text { get; set; }
        [ParameterWithVariables]
        public string? Group { get; set; }
        [JsonIgnore]
        public int _Group { get; set; } = 0;
        [ParameterWithVariables]
        public string? MatchNumber { get; set; }
        /// <summary>
        /// One-based: RunRegexFind sets it to 1 when MatchNumber is empty and then decrements it to
        /// an index.
        /// </summary>
        [JsonIgnore]
        public int _MatchNumber { get; set; } = 1;
        public string? OutputVariable { get; set; }

        public string? RegexOutputVariable { get; set; }
        public List<RegexElement>? Patterns { get; set; }
        public bool StartOfString { get; set; }
        public bool EndOfString { get; set; }
        public bool IgnoreCase { get; set; }
    }
}
