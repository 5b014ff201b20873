/*
 * Options for the equality check, mapped from the activity's JSON and then resolved against
 * variables.
 */
using DataModels;
using DataModels.Parameters;
using System;
using Exceptions.generic;
using Extensions;
using Localization = Translator.Localization;
using System.Text.Json.Serialization;

namespace TextManipulationEvents.Equals
{
    public class EqualsParameters
    {
        public string Text { get; set; }
        [ParameterWithVariables]
        public string Text2 { get; set; }

        /// <summary>
        /// Left out by System.Text.Json; RunEquals compares against this, not Text2.
        /// </summary>
        [JsonIgnore]
        public string _Text2 { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
