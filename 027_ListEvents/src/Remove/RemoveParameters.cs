/*
 * Settings for removing an item: the variable-resolved Item text, the JSON-ignored _Item value
 * actually matched, the list name and the next activity id.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace ListEvents.Remove
{
    public class RemoveParameters
    {
        [ParameterWithVariables] public string? Item { get; set; }

        [JsonIgnore] public object? _Item { get; set; }
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
