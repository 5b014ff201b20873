/*
 * Parameters for a list add; _Item is skipped in JSON mapping, yet AddMethod adds that value.
 */
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace ListEvents.Add;

public class AddParameters
{
    [ParameterWithVariables]
    public string Item { get; set; } = null!;

    [JsonIgnore]
    public object? _Item { get; set; }

    public string VariableName { get; set; } = null!;

    public Guid? IdNextActivityTrue { get; set; }
}
