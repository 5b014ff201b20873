/*
 * Settings for range removal: RangeStart and RangeLength are texts marked for variable resolution,
 * and the JSON-ignored _RangeStart and _RangeLength hold the integers the activity reads, with the
 * start one-based.
 */
using DataModels.Parameters;
using Newtonsoft.Json;

namespace ListEvents.RemoveRange
{
    public class RemoveRangeParameters
    {
        [ParameterWithVariables] public string? RangeStart { get; set; }
        [JsonIgnore] public int _RangeStart { get; set; }
        [ParameterWithVariables] public string? RangeLength { get; set; }
        [JsonIgnore] public int _RangeLength { get; set; }
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
