/*
 * Carries out the forward step. The constructor copies the generic activity's properties onto this
 * instance and resolves its JSON parameters. RunForwardEmail picks SMTP credentials, fetches the
 * message to forward from the variable list, connects and hands off to Forward.ForwardMethod.
 * Credentials come from a MailAccount variable when AccountVariableName is set, and otherwise from
 * the resolved parameter fields. Connection failures and sending failures both come back as an
 * ActivityResult carrying an EmailException rather than as thrown exceptions.
 */
using System;
using System.Collections.Generic;

using DataModels;

using EmailEvents.ForwardEmail;

using Exceptions.generic;
using Logger;

using Parser;
using Extensions;
using Translator;

using MimeKit;

using MailKit.Net.Smtp;
using MailKit;

using BasicPackageCommonData;

using Utils;

using Exceptions;


namespace EmailEvents.ForwardEmail
{
    public class ForwardEmailActivity : BaseActivity
    {
        ForwardEmailParameters _parameters;

        /// <summary>
        /// Each public property of the passed activity is set here by name, so every one must also
        /// exist on this type. The copy runs before ActivityParameters is read below.
        /// </summary>
        public ForwardEmailActivity(BaseActivity activity, List<Variable> variables)
        {
            //Load properties of activity
            foreach (var propActionActivity in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(propActionActivity.Name).SetValue(this, propActionActivity.GetValue(activity, null), null);

            }
            //Load json of ForwardProperties to _parameters
            ForwardEmailParameters testClass = JsonActivityParser.MapJsonToClass<ForwardEmailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ForwardEmailParameters>(testClass, variables, true);
        }
        public ActivityResult RunForwardEmail(List<Variable> variables, ILogger logger)
        {
            string user; string pass; string smtpHost; int smtpPort;
            try
            {
                // Assign account parameters to variables
                if (!String.IsNullOrEmpty(_parameters.AccountVariableName))
                {
                    // The variable must hold a MailAccount. Its password is decrypted and its port
                    // is turned into a string, so GetParameterValue resolves all four fields the
                    // same way.
                    var MailAccount = (MailAccount)variables.GetVariableValue(_parameters.AccountVariableName);
                    pass = (string)JsonActivityParser.GetParameterValue(MailAccount.Password.Decrypt(), typeof(string), false, variables);
                    smtpPort = (int)JsonActivityParser.GetParameterValue((MailAccount.SmtpPort).ToString(), typeof(int), false, variables);
                    smtpHost = (string)JsonActivityParser.GetParameterValue(MailAccount.SmtpHost, typeof(string), false, variables);
                    user = (string)JsonActivityParser.GetParameterValue(MailAccount.Username, typeof(string), false, variables);
                }
                else
                {
                    if (string.IsNullOrEmpty(_parameters._Password))
                    {
                        // SecurePassword names a variable holding an encrypted string. It is read
                        // only when no password was resolved, and the decrypted value is kept in
                        // _Password.
                        _parameters._Password = ((string)variables.GetVariable(_parameters.SecurePassword).Value).Decrypt();
                    }
                    pass = _parameters._Password;
                    user = _parameters._User;
                    smtpHost = _parameters._SMTPHost;
                    smtpPort = _parameters._SMTPPort;
                }
                // Create mail message
                MimeMessage email = (MimeMessage)variables.GetVariableValue(_parameters.EmailToReply);

                using (var client = new SmtpClient())
                {
                    try
                    {
                        //Create SMTP connection
                        SMTPConnection(client, user, pass, smtpHost, smtpPort);

                    }
                    catch (Exception innerException)
                    {
                        // A connection or authentication failure returns at once, and the using
                        // block still disposes the client.
                        return BuildActivityResult(false, true, false, 0, _parameters.IdNextActivityTrue,
                                               exception:new EmailException(Localization.Translate("Mail_ExceptionNoOutputSelected", "BasicPackageTranslator"), innerException));
                    }
                   
                    // A false result is thrown here and caught by the outer handler, which wraps
                    // it in a second EmailException with the same message key.
                    if (!Forward.ForwardMethod(_parameters, email, client)) throw new EmailException(Localization.Translate("Mail_ExceptionSending", "BasicPackageTranslator"));
                    client.Disconnect(true);
                }
                return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, false, 0, _parameters.IdNextActivityTrue,
                                        exception: new EmailException(Localization.Translate("Mail_ExceptionSending", "BasicPackageTranslator"), e));
            }
        }
        /// <summary>
        /// Passing true opens the socket with SSL from the start, so the port must accept TLS
        /// immediately rather than upgrade with STARTTLS.
        /// </summary>
        private static void SMTPConnection(SmtpClient clientSmtp, string user, string pass, string smtpHost, int smtpPort)
        {
            //Connect to mail inbox
            clientSmtp.Connect(smtpHost, smtpPort, true);
            //Authenticate with SMTP
            clientSmtp.Authenticate(user, pass);
        }        
    }
}
