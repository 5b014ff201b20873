/*
 * Parameter set for the Exchange account step. Each value that may contain variables has a
 * [ParameterWithVariables] property read from JSON and a [JsonIgnore] underscore twin. The twin is
 * never filled by the JSON mapping and holds the value the activity reads at run time.
 */
using System;
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace ExchangeEmailEvents.ExchangeConfigureMailAccount
{
    public class ExchangeConfigureMailAccountParameters
    {
        [ParameterWithVariables]
        public string User { get; set; }
        [JsonIgnore]
        public string _User { get; set; }

        [ParameterWithVariables]
        public string Domain { get; set; }
        [JsonIgnore]
        public string _Domain { get; set; }

        /// <summary>
        /// ExchangeConfigureMailAccountActivity encrypts _Password unless SecurePassword names a
        /// variable, whose value it takes instead.
        /// </summary>
        [ParameterWithVariables]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }

        [ParameterWithVariables]
        public string Url { get; set; }
        [JsonIgnore]
        public string _Url { get; set; }

        /// <summary>
        /// SecurePassword and VariableName carry no variable attribute and no underscore twin, so
        /// they are used as written: variable names looked up directly.
        /// </summary>
        public string SecurePassword { get; set; }

        public string VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
