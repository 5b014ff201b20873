/*
 * Settings for splitting a string into a new string list named Output, which defaults to empty.
 */
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace ListEvents.Split
{
    public class SplitParameters
    {
        [ParameterWithVariables]
        public string StringVariable { get; set; }

        /// <summary>
        /// System.Text.Json skips it; SplitActivity splits this value, not StringVariable.
        /// </summary>
        [JsonIgnore]
        public string _StringVariable { get; set; }

        [ParameterWithVariables]
        public string Delimiter { get; set; }

        [JsonIgnore]
        public string _Delimiter { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

        public string Output { get; set; } = "";
    }
}
