/*
 * Options for the ends-with check, mapped from the activity's JSON and then resolved against
 * variables.
 */
using DataModels;
using System.Text.Json.Serialization;
using DataModels.Parameters;
using System;

namespace TextManipulationEvents.EndsWith
{
    public class EndsWithParameters
    {
        [ParameterWithVariables]
        public string Text { get; set; }
        [JsonIgnore]
        public string _Text { get; set; }
        [ParameterWithVariables]
        public string Text2 { get; set; }
        /// <summary>
        /// Left out by System.Text.Json; RunEndsWith reads this as the suffix to test.
        /// </summary>
        [JsonIgnore]
        public string _Text2 { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
