/*
 * Parameter set for the Exchange send step. Each variable-capable field is read from JSON and
 * paired with a [JsonIgnore] underscore twin holding the value ExchangeEmailSendActivity uses. The
 * list twins start as empty lists, so the send loops handle an unfilled field as no entries.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace ExchangeEmailEvents.Send
{
    public class ExchangeEmailSendParameters
    {
        [ParameterWithVariables]
        public string User { get; set; }
        [JsonIgnore]
        public string _User { get; set; }
        [ParameterWithVariables]
        public string Domain { get; set; }
        [JsonIgnore]
        public string _Domain { get; set; }
        [ParameterWithVariables]
        public string Url { get; set; }
        [JsonIgnore]
        public string _Url { get; set; }
        [ParameterWithVariables]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }
        /// <summary>
        /// SecurePassword and ExchangeAccount name variables directly and have no twin.
        /// ExchangeAccount, when set, overrides User, Domain, Url and Password.
        /// </summary>
        public string SecurePassword { get; set; }
        public string ExchangeAccount { get; set; }
        [ParameterWithVariables]
        public string To { get; set; }
        /// <summary>
        /// _To has no default, so the activity guards it with an empty string before splitting.
        /// </summary>
        [JsonIgnore]
        public string _To { get; set; }
        [ParameterWithVariables]
        public string Subject { get; set; }
        [JsonIgnore]
        public string _Subject { get; set; }
        [ParameterWithVariables]
        public string Body { get; set; }
        [JsonIgnore]
        public string _Body { get; set; }
        /// <summary>
        /// AttachmentPath uses the list-with-variables attribute, unlike CcList and CcoList, which
        /// use VariableWithListParameter on a single string.
        /// </summary>
        [ListWithVariables]
        public List<string> AttachmentPath { get; set; }
        [JsonIgnore]
        public List<string> _AttachmentPath { get; set; } = new List<string>();
        [VariableWithListParameter]
        public string CcList { get; set; }
        [JsonIgnore]
        public List<string> _CcList { get; set; } = new List<string>();
        [VariableWithListParameter]
        public string CcoList { get; set; }
        [JsonIgnore]
        public List<string> _CcoList { get; set; } = new List<string>();
        /// <summary>
        /// Only a true id exists; the send activity routes both success and failure to it.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
    }
}
