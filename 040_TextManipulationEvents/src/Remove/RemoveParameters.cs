/*
 * Parameters for Remove. Each number comes as a string marked ParameterWithVariables, next to an
 * int twin that JSON mapping skips.
 */
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace TextManipulationEvents.Remove;

public class RemoveParameters
{
    public string Text { get; set; }
    [ParameterWithVariables]
    public string StartPosition { get; set; }
    [JsonIgnore]
    public int _StartPosition { get; set; }
    [ParameterWithVariables]
    public string EndPosition { get; set; }
    /// <summary>
    /// The -1 default matches the value RemoveMethod treats as no end position.
    /// </summary>
    [JsonIgnore]
    public int _EndPosition { get; set; } = -1;
    [ParameterWithVariables]
    public string Length { get; set; }
    [JsonIgnore]
    public int _Length { get; set; } = -1;
    public string Output { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
