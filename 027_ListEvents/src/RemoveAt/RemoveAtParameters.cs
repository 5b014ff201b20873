/*
 * Settings for removal by position: Method selects First, Last or a position, and _Position,
 * ignored by JSON, holds the resolved one-based Position.
 */
using DataModels.Parameters;
using Newtonsoft.Json;

namespace ListEvents.RemoveAt
{
    public class RemoveAtParameters
    {
        public string? VariableName { get; set; }
        public string? Method { get; set; }
        [ParameterWithVariables] public string? Position { get; set; }
        [JsonIgnore] public int _Position { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
