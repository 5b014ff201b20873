/*
 * Runtime step that sends an HTML email through Exchange Web Services. Credentials come from an
 * ExchangeMailAccount variable when ExchangeAccount is set. Otherwise they come from the resolved
 * user, domain and URL, with the password taken as given or decrypted from a secure variable. It
 * then adds recipients, copy lists and attachments and sends. Success and error results both point
 * at IdNextActivityTrue, and only the error flag tells them apart.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using Parser;
using Translator;

namespace ExchangeEmailEvents.Send
{
    internal class ExchangeEmailSendActivity : BaseActivity
    {
        private ExchangeEmailSendParameters _parameters;

        public ExchangeEmailSendActivity(BaseActivity activity, List<Variable> variables)
        {
            // Every public property of the source activity is copied by name before the parameters
            // are read from ActivityParameters.
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            var jsonParameters = JsonActivityParser.MapJsonToClass<ExchangeEmailSendParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(jsonParameters, variables, true);
        }

        public ActivityResult RunExchangeEmailSend(List<Variable> variables, string projectPath, ILogger logger)
        {
            try
            {
                // An account variable takes priority and overwrites user, domain, URL and a
                // decrypted password, ignoring any values typed directly.
                if (!string.IsNullOrEmpty(_parameters.ExchangeAccount))
                {
                    var mailAccount = (ExchangeMailAccount)variables.GetVariableValue(_parameters.ExchangeAccount);
                    _parameters._Password = mailAccount.Password.Decrypt();
                    _parameters._Domain = mailAccount.Domain;
                    _parameters._User = mailAccount.User;
                    _parameters._Url = mailAccount.Url;
                }
                else if (string.IsNullOrEmpty(_parameters._Password))
                {
                    _parameters._Password = ((string)variables.GetVariable(_parameters.SecurePassword).Value).Decrypt();
                }

                var service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                // An empty domain selects the two-argument WebCredentials, so accounts with and
                // without a domain both work.
                service.Credentials = string.IsNullOrEmpty(_parameters._Domain)
                    ? new WebCredentials(_parameters._User, _parameters._Password)
                    : new WebCredentials(_parameters._User, _parameters._Password, _parameters._Domain);
                // The URL must be absolute; a relative or empty value makes the Uri constructor
                // throw, which ends in the catch below.
                service.Url = new Uri(_parameters._Url);

                var email = new EmailMessage(service)
                {
                    Subject = _parameters._Subject,
                    Body = new MessageBody(BodyType.HTML, _parameters._Body ?? string.Empty)
                };
                // Addresses may be separated by ';' or ','. Entries are trimmed and blanks
                // dropped, so "a; b,," gives two recipients, a and b.
                foreach (var to in (_parameters._To ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                    email.ToRecipients.Add(to);
                // The copy and blind-copy lists start as empty lists, so these loops run zero
                // times when nothing was filled.
                foreach (var cc in _parameters._CcList)
                    email.CcRecipients.Add(cc);
                foreach (var bcc in _parameters._CcoList)
                    email.BccRecipients.Add(bcc);
                // Empty entries are skipped. Paths starting with ".\" are resolved under the
                // project's "project files" folder, so ".\docs\f.pdf" becomes projectPath/project
                // files/docs/f.pdf; any other path is used as is.
                foreach (var attach in _parameters._AttachmentPath.Where(a => !string.IsNullOrEmpty(a)))
                {
                    // Replace removes every ".\" occurrence in the path, not only the leading one.
                    var attachpath = attach.StartsWith(".\\") ? Path.Combine(projectPath, "project files", attach.Replace(".\\", "")) : attach;
                    email.Attachments.AddFileAttachment(attachpath);
                }

                // Send happens last, so a failure in any earlier step leaves the message unsent.
                email.Send();
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // All failures become an error result with the translated sending message and the
                // true id; no false id is supplied.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new EmailException(Localization.Translate("Mail_ExceptionSending", "BasicPackageTranslator"), ex));
            }
        }
    }
}
