/*
 * Holds the read-mail step's settings with the same pairing as the forward step: string forms
 * resolved against variables, plus underscore-prefixed JsonIgnore twins holding the typed values
 * that GetEmailActivity reads.
 */
using System;
using System.Collections.Generic;

using DataModels;
using DataModels.Parameters;

using System.Text.Json.Serialization;

using Utils;

using EmailEvents.GetEmail;

namespace EmailEvents.GetEmail
{
    public class GetEmailParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string AccountVariableName { get; set; }

        [ParameterWithVariables]
        public string IMAPHost { get; set; }
        [JsonIgnore]
        public string _IMAPHost { get; set; }

        [ParameterWithVariables]
        public string IMAPPort { get; set; }
        [JsonIgnore]
        public int _IMAPPort { get; set; }

        [ParameterWithVariables]
        public string User { get; set; }
        [JsonIgnore]
        public string _User { get; set; }
        public string SecurePassword { get; set; }
        [ParameterWithVariables]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }
        /// <summary>
        /// Only whether this string is empty is checked; the count itself comes from _NumberEmails.
        /// </summary>
        [ParameterWithVariables]
        public string NumberEmails { get; set; }
        [JsonIgnore]
        public int _NumberEmails { get; set; }
        public string VariableName { get; set; }

        /// <summary>
        /// Each filter supplies a Filter name and a _FilterKey for QueryBuilder. All filters are
        /// ANDed, and the list must not be null.
        /// </summary>
        [ClassListWithVariables]
        public List<EmailFilter> Filters { get; set; }


    }
}
