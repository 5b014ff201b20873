/*
 * Runs the send-email step. The constructor copies the activity's properties and resolves
 * SendEmailParameters. RunSendEmail takes its credentials either from a MailAccount variable or
 * from the step's own fields, and connects over SMTP, through a proxy when the shared
 * HttpClientSingleton says so. It hands composing and sending to Send.SendMethod and then
 * disconnects. Every failure becomes a warning result carrying an EmailException, with a
 * connection failure reported under a different message than a sending failure.
 */
using BasicPackageCommonData;
using CommonData;
using DataModels;
using DataModels.Parameters;
using Exceptions.generic;
using Logger;
using MailKit.Net.Smtp;
using System.Net;
using Translator;
using static Extensions.StringExtensions;
using static Extensions.VariableExtensions;
using static Parser.JsonActivityParser;
using static Utils.HttpClientSingleton;

namespace EmailEvents.SendEmail
{
    internal class SendEmailActivity : BaseActivity
    {
        private SendEmailParameters _parameters;

        /// <summary>
        /// Every property of the runtime activity type needs a same-named settable property here,
        /// and ActivityParameters must be copied before it is mapped.
        /// </summary>
        public SendEmailActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity));
            }
            var sendEmail = MapJsonToClass<SendEmailParameters>(ActivityParameters);
            _parameters = ParseActivity2(sendEmail, variables);
        }

        public ActivityResult RunSendEmail(List<Variable> variables, string projectPath, ILogger logger)
        {
            try
            {
                // When an account variable is named, its password, port, host and username replace
                // the step's values. Each goes through GetParameterValue, so account fields may
                // themselves hold variable references. The port goes to text and back to int.
                if (!string.IsNullOrEmpty(_parameters.AccountVariableName))
                {
                    MailAccount _mailset = (MailAccount)variables.GetVariableValue(_parameters.AccountVariableName);
                    _parameters._Password = (string)GetParameterValue(_mailset.Password, typeof(string), false, variables);
                    _parameters._SmtpPort = (int)GetParameterValue(_mailset.SmtpPort.ToString(), typeof(int), false, variables);
                    _parameters._SmtpHost = (string)GetParameterValue(_mailset.SmtpHost, typeof(string), false, variables);
                    _parameters._Username = (string)GetParameterValue(_mailset.Username, typeof(string), false, variables);
                }
                else
                {
                    // With no inline password, the value of the variable named by SecurePassword
                    // is used as is. An inline password is encrypted here. On every path _Password
                    // ends up as text that SMTPConnection decrypts.
                    if (string.IsNullOrEmpty(_parameters._Password))
                    {
                        _parameters._Password = (string)variables.GetVariable(_parameters.SecurePassword).Value;
                    }
                    else
                    {
                        _parameters._Password = _parameters._Password.Encrypt();
                    }
                }

                // The client is disposed when the method returns, including on the failure paths
                // that skip Disconnect.
                using var client = new SmtpClient();

                // This catch is separate so that connection or authentication errors get the
                // "connecting" message rather than the "sending" one.
                try
                {
                    SMTPConnection(client, _parameters);
                }
                catch (Exception ex)
                {
                    return BuildActivityResult(success: false, exceptionIsWarning: true, singleOutput: this.SingleOutput, nextActivityOutput: _parameters.IdNextActivityTrue,
                    exception: new EmailException(Localization.Translate("Mail_ExceptionConnectingSMTPClient"), ex));
                }

                // A false result is turned into an exception so the outer catch builds the
                // sending-failure result.
                if (!Send.SendMethod(_parameters, client, projectPath)) throw new EmailException(Localization.Translate("Mail_ExceptionSending"));
                // Disconnect(true) sends QUIT to the server before the client is disposed.
                client.Disconnect(true);
                return BuildActivityResult(success: true, exceptionIsWarning: false, singleOutput: this.SingleOutput, nextActivityOutput: _parameters.IdNextActivityTrue, exception: null);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(success: false, exceptionIsWarning: true, singleOutput: this.SingleOutput, nextActivityOutput: _parameters.IdNextActivityTrue,
                    exception: new EmailException(Localization.Translate("Mail_ExceptionSending"), ex));
            }
        }

        /// <summary>
        /// Connects with useSsl true, so SSL/TLS starts immediately, then authenticates with the
        /// decrypted password. Connect must come before Authenticate.
        /// </summary>
        private static void SMTPConnection(SmtpClient clientSmtp, SendEmailParameters _parameters)
        {
            if (Utils.HttpClientSingleton.Instance._currentUseProxy)
            {
                // ConfigureProxy sets ProxyClient on the same client object, so the proxy applies
                // to the connection that follows.
                clientSmtp =ConfigureProxy(clientSmtp);

            }
            clientSmtp.Connect(_parameters._SmtpHost, _parameters._SmtpPort, true);
            clientSmtp.Authenticate(_parameters._Username, _parameters._Password.Decrypt());
        }

        private static SmtpClient ConfigureProxy(SmtpClient clientSmtp)
        {
            string proxyHost = Utils.HttpClientSingleton.Instance._currentProxyUrl;

            // The same port text is parsed twice. A valid value is used for both proxy types:
            // "3128" gives 3128 for each. Missing or invalid text gives 8080 for HTTP and 1080 for
            // SOCKS5.
            int httpPort = int.TryParse(Utils.HttpClientSingleton.Instance._currentProxyPort, out int parsedHttpPort) ? parsedHttpPort : 8080; // Puerto predeterminado para HTTP Proxy
            int socks5Port = int.TryParse(Utils.HttpClientSingleton.Instance._currentProxyPort, out int parsedSocks5Port) ? parsedSocks5Port : 1080;  // Puerto predeterminado para SOCKS5 Proxy


            string proxyUser = Utils.HttpClientSingleton.Instance._currentProxyUser;
            string proxyPass = Utils.HttpClientSingleton.Instance._currentProxyPass;

                // The SOCKS5 client is set only if constructing the HTTP proxy client throws. A
                // failure later, during Connect, does not fall back to SOCKS5.
                try
            {
                var credentials = new NetworkCredential(proxyUser, proxyPass);
                var httpClient = new MailKit.Net.Proxy.HttpProxyClient(proxyHost, httpPort, credentials);
                clientSmtp.ProxyClient = httpClient;
            }
            catch (Exception httpEx)
            {
                try
                {
                    var credentials = new NetworkCredential(proxyUser, proxyPass);
                    var Socks5Client = new MailKit.Net.Proxy.Socks5Client(proxyHost, socks5Port, credentials);
                    clientSmtp.ProxyClient = Socks5Client;
                }
                catch
                {
                    // When both constructions fail, this exception carries the HTTP error message
                    // to RunSendEmail's connection catch.
                    throw new Exception($"No se pudo conectar con ningún tipo de proxy: {httpEx.Message}");
                }
            }
            return clientSmtp;
        }
    }
}
