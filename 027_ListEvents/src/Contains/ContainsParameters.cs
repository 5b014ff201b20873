/*
 * JSON-mapped settings for the membership test: the list name, the Item text, the resolved _Item
 * kept out of JSON, and two next-step ids.
 */
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace ListEvents.Contains
{
    public class ContainsParameters
    {
        public string VariableName { get; set; }

        [ParameterWithVariables]
        public string Item { get; set; }

        [JsonIgnore]
        public object? _Item { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
        public Guid? IdNextActivityFalse { get; set; } //Siguiente a ejecutar
    }
}
