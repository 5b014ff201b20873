/*
 * Settings for the mail-account activity. Each [ParameterWithVariables] string read from JSON
 * pairs with a JsonIgnore'd _-prefixed counterpart, typed int for the ports, and the activity uses
 * that counterpart. SecurePassword names a variable that holds the password. Action selects read,
 * send, or both for any other value, and the two ids name the following activities.
 */
using System;
using System.Text.Json.Serialization;
using DataModels.Parameters;

namespace EmailEvents.ConfigureMailAccount
{
	public class ConfigureMailAccountParameters
	{
		[ParameterWithVariables]
        public string ImapHost { get; set; }
		[JsonIgnore]
        public string _ImapHost { get; set; }

        [ParameterWithVariables]
        public string SmtpHost { get; set; }
        [JsonIgnore]
        public string _SmtpHost { get; set; }

        [ParameterWithVariables]
        public string ImapPort { get; set; }
        [JsonIgnore]
        public int _ImapPort { get; set; }

        [ParameterWithVariables]
        public string SmtpPort { get; set; }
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

        public string SecurePassword { get; set; }

        public string VariableName { get; set; }
        public string Action { get; set;}
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
