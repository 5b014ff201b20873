/*
 * Join settings: Delimiter is text marked for variable resolution, and _Delimiter, ignored by
 * JSON, is the resolved value JoinActivity reads.
 */
using DataModels.Parameters;
using Newtonsoft.Json;

namespace ListEvents.Join
{
    public class JoinParameters
    {
        [ParameterWithVariables] public string? Delimiter { get; set; }
        [JsonIgnore] public string? _Delimiter { get; set; }
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public string Output { get; set; } = "";
    }
}
