/*
 * Options for the index-of step, mapped from the activity's JSON and then resolved against
 * variables. There is a single next activity.
 */
using DataModels;
using DataModels.Parameters;
using System;
using Exceptions.generic;
using Extensions;
using Localization = Translator.Localization;
using System.Text.Json.Serialization;

namespace TextManipulationEvents.IndexOf
{
    public class IndexOfParameters
    {
        public string Text { get; set; }
        [ParameterWithVariables]
        public string Text2 { get; set; }

        [JsonIgnore]
        public string _Text2 { get; set; }
        /// <summary>
        /// Name handed to IndexOfMethod along with the variable list.
        /// </summary>
        public string Output { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
