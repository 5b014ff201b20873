/*
 * Settings for the send-email step. Most values come in pairs: a JSON property holding raw text
 * marked with a variable attribute, and a JsonIgnore copy with a leading underscore, which is the
 * one SendEmailActivity and Send read. SmtpPort is text, and its underscore copy is an int. CcList
 * and CcoList are single strings whose copies are lists. SecurePassword and AccountVariableName
 * are variable names used as given.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace EmailEvents.SendEmail
{
    public class SendEmailParameters
    {
        [ParameterWithVariables]
        public string SmtpHost { get; set; }
        [JsonIgnore]
        public string _SmtpHost { get; set; }
        [ParameterWithVariables]
        public string SmtpPort { get; set; }
        /// <summary>
        /// Stays 0 until something assigns it.
        /// </summary>
        [JsonIgnore]
        public int _SmtpPort { get; set; }
        [ParameterWithVariables]
        public string Username { get; set; }
        [JsonIgnore]
        public string _Username { get; set; }
        [ParameterWithVariables]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }
        /// <summary>
        /// Names the variable holding the password. It is read only when no account is given and
        /// _Password is empty.
        /// </summary>
        public string SecurePassword { get; set; }
        /// <summary>
        /// When this is non-empty, the MailAccount variable it names supplies host, port, username
        /// and password.
        /// </summary>
        public string AccountVariableName { get; set; }
        [ParameterWithVariables]
        public string FromName { get; set; }
        [JsonIgnore]
        public string _FromName { get; set; }
        [ParameterWithVariables]
        public string To { get; set; }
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
        [ListWithVariables]
        public List<string> AttachmentPath { get; set; }
        /// <summary>
        /// Starts as an empty list so Send's Count check works when nothing is assigned.
        /// </summary>
        [JsonIgnore]
        public List<string> _AttachmentPath { get; set; } = new List<string>();
        [VariableWithListParameter]
        public string CcList { get; set; }
        /// <summary>
        /// Each entry becomes a Cc mailbox in Send.
        /// </summary>
        [JsonIgnore]
        public List<string> _CcList { get; set; } = new List<string>();
        [VariableWithListParameter]
        public string CcoList { get; set; }
        /// <summary>
        /// Each entry becomes a Bcc mailbox in Send.
        /// </summary>
        [JsonIgnore]
        public List<string> _CcoList { get; set; } = new List<string>();
        /// <summary>
        /// Passed as the next activity for both success and failure results.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
    }
}
