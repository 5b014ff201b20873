/*
 * Replies to a MimeMessage stored in a workflow variable over an authenticated SMTP connection.
 * The constructor copies the step's properties and maps ActivityParameters to
 * ReplyEmailParameters. RunReplyEmail takes credentials either from a MailAccount variable or from
 * the step's own fields, connects, and hands the message, client and project path to
 * Reply.ReplyMethod. Every outcome is returned as an ActivityResult rather than thrown.
 */
using System.Collections.Generic;
using System.Reflection;
using DataModels;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using Parser;
using Translator;
using MimeKit;
using MailKit;
using MailKit.Net.Smtp;
using BasicPackageCommonData;

namespace EmailEvents.ReplyEmail
{
    internal class ReplyEmailActivity : BaseActivity
    {
        private ReplyEmailParameters _parameters;

        public ReplyEmailActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property by name; a property this type lacks makes GetProperty
            // return null and the call throw. This loop must run first because ActivityParameters
            // comes from it.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<ReplyEmailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        public ActivityResult RunReplyEmail(List<Variable> variables, string projectPath, ILogger logger)
        {
            List<MimeMessage> mails = new List<MimeMessage>();
            try
            {
                string user;
                string pass;
                string smtpHost;
                int smtpPort;

                // A named account takes precedence over the host, port, user and password fields.
                if (_parameters.AccountVariableName != null && !String.IsNullOrEmpty(_parameters.AccountVariableName))
                {
               
                    var mailAcc = (MailAccount)variables.GetVariableValue(_parameters.AccountVariableName);

                    // Each account value is passed through GetParameterValue, which converts it to
                    // the target type without variable substitution. The port goes to text and
                    // back to int.
                    pass = (string)JsonActivityParser.GetParameterValue(mailAcc.Password.Decrypt(), typeof(string), parseVariables: false, variableList: variables);
                    smtpPort = (int)JsonActivityParser.GetParameterValue(mailAcc.SmtpPort.ToString(), typeof(int), parseVariables: false, variableList: variables);
                    smtpHost = (string)JsonActivityParser.GetParameterValue(mailAcc.SmtpHost, typeof(string), parseVariables: false, variableList: variables);
                    user = (string)JsonActivityParser.GetParameterValue(mailAcc.Username, typeof(string), parseVariables: false, variableList: variables);
                }
                else
                {
                    if (String.IsNullOrEmpty(_parameters._Password))
                    {
                        // Decrypts the password from the variable named by SecurePassword only
                        // when no plain password is set. The result is stored in _Password, so
                        // later runs of this instance skip the lookup.
                        _parameters._Password = ((string)variables.GetVariable(_parameters.SecurePassword).Value).Decrypt();
                    }

                    pass = _parameters._Password;
                    user = _parameters._User;
                    smtpHost = _parameters._SMTPHost;
                    smtpPort = _parameters._SMTPPort;
                }

               
                // Reads the variable named by EmailToReply, not _EmailToReply. A value that is not
                // a MimeMessage throws and ends in the outer catch.
                MimeMessage mail = (MimeMessage)variables.GetVariableValue(_parameters.EmailToReply);

                using (var clientSmtp = new SmtpClient())
                {

                    try
                    {
                        SMTPConnection(clientSmtp, user, pass, smtpHost, smtpPort);
                    }
                    catch (Exception ex)
                    {
                        // Connection and login failures get their own message, distinct from
                        // sending failures.
                        return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new EmailException(Localization.Translate("Mail_ExceptionConnectingSMTPClient"), ex));
                    }
                    // A false result is turned into an exception so the outer catch reports it as
                    // a sending error.
                    if (!Reply.ReplyMethod(_parameters, mail, clientSmtp, projectPath)) throw new EmailException(Localization.Translate("Mail_ExceptionSending"));
                    // Disconnect(true) sends QUIT first. On the failure paths it is skipped, but
                    // the using block still disposes the client.
                    clientSmtp.Disconnect(true);
                }
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new EmailException(Localization.Translate("Mail_ExceptionSending"), ex));
            }
        }
        private static void SMTPConnection(SmtpClient clientSmtp, string user, string pass, string smtpHost, int smtpPort)
        {
            // The third argument asks for SSL from the start of the connection, as used on port
            // 465. Authentication only works after a successful connect.
            clientSmtp.Connect(smtpHost, smtpPort, true);
            clientSmtp.Authenticate(user, pass);
        }
    }
}
