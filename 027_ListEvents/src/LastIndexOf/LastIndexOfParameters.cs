/*
 * Settings for the last-index lookup: Item is marked for variable resolution, the JSON-ignored
 * _Item holds the value searched for, and Output names the result variable.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace ListEvents.LastIndexOf
{
    public class LastIndexOfParameters
    {
        [ParameterWithVariables] public string? Item { get; set; }

        [JsonIgnore] public object? _Item { get; set; }
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public string Output { get; set; } = "";
    }
}
