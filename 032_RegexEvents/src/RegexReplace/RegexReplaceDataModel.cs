/*
 * Defines the replace modes and the parameters of the replace event as mapped from the activity's
 * JSON.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RegexEvents.RegexReplace
{

    public enum REPLACE_OPTIONS
    {
        REPLACE_ALL,
        REPLACE_FIRST,
        REPLACE_LAST
    }
    public class RegexReplaceParameters
    {
        /// <summary>
        /// REPLACE_ALL is the enum's zero value, so it is the mode when the JSON leaves
        /// Replace_Option out.
        /// </summary>
        public REPLACE_OPTIONS Replace_Option { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string? RegularExpression { get; set; }

        [ParameterWithVariables]
        public string? Text {  get; set; }
        [JsonIgnore]
        public string? _Text { get; set; }
        /// <summary>
        /// Raw replacement text. The [JsonIgnore] _Replacement is the value passed to the replace,
        /// and there null means the match is deleted.
        /// </summary>
        [ParameterWithVariables]
        public string? Replacement { get; set; }
        [JsonIgnore]
        public string? _Replacement { get; set; }
        public string? OutputVariable { get; set; }
        public List<RegexElement>? Patterns { get; set; }
        public bool StartOfString { get; set; }
        public bool EndOfString { get; set; }
        public bool IgnoreCase { get; set; }
    }
}
