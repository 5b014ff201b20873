/*
 * Holds the forward step's settings. Each configurable value has a string form marked
 * ParameterWithVariables and an underscore-prefixed JsonIgnore twin holding the resolved, typed
 * value. The activity code reads the twins for host, port, user, password and body.
 */
using DataModels;
using DataModels.Parameters;

using System;
using System.Text.Json.Serialization;

using Utils;

namespace EmailEvents.ForwardEmail
{
    public class ForwardEmailParameters
    {
        [ParameterWithVariables]
        public string SMTPHost { get; set; }
        [JsonIgnore]
        public string _SMTPHost { get; set; }
        [ParameterWithVariables]
        public string SMTPPort { get; set; }
        [JsonIgnore]
        public int _SMTPPort { get; set; }
        [ParameterWithVariables]
        public string User { get; set; }
        [JsonIgnore]
        public string _User { get; set; }
        /// <summary>
        /// Names the variable holding the encrypted password, which is used only when _Password is
        /// empty.
        /// </summary>
        public string SecurePassword { get; set; }
        [ParameterWithVariables]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }

        public string AccountVariableName { get; set; }
        [ParameterWithVariables]
        public string Body { get; set; }
        [JsonIgnore]
        public string _Body { get; set; }
        /// <summary>
        /// Name of the variable that holds the MimeMessage to forward.
        /// </summary>
        [ParameterWithVariables]
        public string EmailToReply { get; set; }
        [JsonIgnore]
        public string _EmailToReply { get; set; }
        public Guid? IdNextActivityTrue { get; set; }


    }
}
