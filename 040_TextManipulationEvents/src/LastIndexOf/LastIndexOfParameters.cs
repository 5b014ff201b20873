/*
 * Parameters for LastIndexOf.
 */
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace TextManipulationEvents.LastIndexOf;

public class LastIndexOfParameters
{
    public Guid? IdNextActivityTrue { get; set; }
    public string Text { get; set; }
    [ParameterWithVariables] public string Text2 { get; set; }
    /// <summary>
    /// JsonIgnore keeps this out of JSON mapping, and the run method searches for this value rather
    /// than Text2.
    /// </summary>
    [JsonIgnore] public string _Text2 { get; set; }
    public string Output { get; set; }
}
