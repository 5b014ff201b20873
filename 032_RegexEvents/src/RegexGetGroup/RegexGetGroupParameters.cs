/*
 * Parameters of the get-group event: the variable holding a stored match collection, the one-based
 * match number, the group number (0 is the whole match) and the output variable name.
 */
using DataModels.Parameters;
using Newtonsoft.Json;

namespace RegexEvents.RegexGetGroup
{
    public class RegexGetGroupParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string? RegexInputVariable { get; set; }
        [ParameterWithVariables]
        public string? Group { get; set; }
        [JsonIgnore]
        public int _Group { get; set; } = 0;
        [ParameterWithVariables]
        public string? MatchNumber { get; set; }
        [JsonIgnore]
        public int _MatchNumber { get; set; } = 1;
        public string? OutputVariable { get; set; }
    }
}
