/*
 * Settings for the ReplyEmail step. Each public field marked ParameterWithVariables or
 * ListWithVariables is paired with an underscore field kept out of JSON. RunReplyEmail reads the
 * underscore fields for host, port, user and password, and the whole object is passed to
 * Reply.ReplyMethod.
 */
using DataModels.Parameters;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace EmailEvents.ReplyEmail
{
    public class ReplyEmailParameters
    {
        [ParameterWithVariables] public string SMTPHost { get; set; }
        [JsonIgnore] public string _SMTPHost { get; set; }
        [ParameterWithVariables] public string SMTPPort { get; set; }
        /// <summary>
        /// An integer here, while the bindable SMTPPort is text.
        /// </summary>
        [JsonIgnore] public int _SMTPPort { get; set; }
        [ParameterWithVariables] public string User { get; set; }
        [JsonIgnore] public string _User { get; set; }

        /// <summary>
        /// Name of a variable holding the encrypted password, read only when _Password is empty.
        /// </summary>
        public string SecurePassword { get; set; }
        [ParameterWithVariables] public string Password { get; set; }
        [JsonIgnore] public string _Password { get; set; }

        /// <summary>
        /// When non-empty, the MailAccount in this variable supplies the connection details in
        /// place of the fields above.
        /// </summary>
        public string AccountVariableName { get; set; }

        [ParameterWithVariables] public string FromName { get; set; }
        [JsonIgnore] public string _FromName { get; set; }
        [ParameterWithVariables] public string Body { get; set; }
        [JsonIgnore] public string _Body { get; set; }
        [ListWithVariables] public List<string> AttachmentPath { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is not null after construction.
        /// </summary>
        [JsonIgnore] public List<string> _AttachmentPath { get; set; } = new List<string>();
        [ParameterWithVariables] public string EmailToReply { get; set; }
        [JsonIgnore] public string _EmailToReply { get; set; }
        public Guid? IdNextActivityTrue { get; set; } //On true button
    }
}
