/*
 * Parameters for the insert activity: Item and Position are texts marked for variable resolution,
 * while the JSON-ignored _Item and _Position hold the typed values the activity reads.
 */
using DataModels.Parameters;
using Newtonsoft.Json;

namespace ListEvents.InsertAt
{
    public class InsertAtParameters
    {
        [ParameterWithVariables] public string? Item { get; set; }

        [JsonIgnore] public object? _Item { get; set; }
        [ParameterWithVariables] public string? Position { get; set; }
        [JsonIgnore] public int _Position { get; set; }
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
