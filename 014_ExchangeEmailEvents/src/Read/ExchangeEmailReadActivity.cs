/*
 * Runtime step that reads messages from an Exchange mailbox folder into a list variable. It
 * connects through EWS with the stored user and decrypted password and picks the folder by name,
 * defaulting to Inbox. It builds an optional search filter, fetches every matching item and binds
 * each one as a full EmailMessage, then stores the list through
 * ExchangeGetEmailActivity.CreateListMailVariable. After that it hands the found items to Move.
 * The true branch means at least one message was found, the false branch none, and exceptions
 * produce an error result.
 */
using DataModels;
using Exceptions.generic;
using ExchangeEmailEvents.Read.Methods;
using Extensions;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using Parser;
using Translator;

namespace ExchangeEmailEvents.Read
{
    internal class ExchangeEmailReadActivity : BaseActivity
    {
        private ExchangeEmailReadParameters _parameters;

        public ExchangeEmailReadActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property of the incoming activity by name, so ActivityParameters
            // and SingleOutput are available below.
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            var jsonParameters = JsonActivityParser.MapJsonToClass<ExchangeEmailReadParameters>(ActivityParameters);
            // Variables are resolved at construction; the run method reads both the resolved
            // underscore values and the raw fields.
            _parameters = JsonActivityParser.ParseActivity2(jsonParameters, variables, true);
        }

        public ActivityResult RunExchangeEmail(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Same server and credentials as Methods/Move.cs
                var service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                // The stored password is decrypted here; ExchangeConfigureMailAccountActivity
                // keeps it in encrypted form.
                service.Credentials = new WebCredentials(_parameters.User, StringExtensions.Decrypt(_parameters._Password), _parameters.Domain);
                // The endpoint is fixed to the Office 365 EWS address, not taken from the
                // parameters.
                service.Url = new Uri("https://outlook.office365.com/ews/exchange.asmx");

                // Matching is case-insensitive, so "sentitems" selects SentItems. An unrecognised
                // name falls back to Inbox instead of failing.
                if (!Enum.TryParse(_parameters.MailFolder, true, out WellKnownFolderName folder))
                    folder = WellKnownFolderName.Inbox;
                // allMails must be exactly the string "True" to skip filtering. A null TypeFilter
                // becomes empty, which Filter maps to null as well.
                SearchFilter filter = _parameters.allMails == "True" ? null : Filter(_parameters.TypeFilter ?? "", _parameters.ValueFilter);

                // int.MaxValue as page size asks for all matching items in one request.
                var findResults = service.FindItems(folder, filter, new ItemView(int.MaxValue));
                // Bind issues one extra request per item to load the full message, so cost grows
                // with the result count.
                var emailMessages = findResults.Select(item => EmailMessage.Bind(service, item.Id)).ToList();
                ExchangeGetEmail.ExchangeGetEmailActivity.CreateListMailVariable(ref variables, _parameters.ResponseVariable, emailMessages);

                // Move runs after the list variable is stored, so the variable reflects items as
                // found, before any move.
                Move.MoveMethod(_parameters, findResults);

                // Zero messages routes to the false id without an error flag; only exceptions set
                // the error flag.
                if (emailMessages.Any())
                    return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                // Any failure, including an unparsable date filter or a failed bind, returns an
                // error result with the translated reading message.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new EmailException(Localization.Translate("Mail_ExceptionReadingMail", "BasicPackageTranslator"), ex));
            }
        }

        /// <summary>
        /// Turns a filter type and value into an EWS search filter. Type matching ignores case.
        /// Unknown or empty types return null, the same value used when all mails are requested.
        /// </summary>
        private static SearchFilter Filter(string type, string value)
        {
            // The value is parsed only for types starting with DATE; DateTime.Parse throws on bad
            // input, and the caller's catch turns that into an error result.
            DateTime date = type.ToUpper().StartsWith("DATE") ? DateTime.Parse(value) : default;
            return type.ToUpper() switch
            {
                "SUBJECT" => new SearchFilter.ContainsSubstring(ItemSchema.Subject, value),
                "BODY" => new SearchFilter.ContainsSubstring(ItemSchema.Body, value),
                "FROM" => new SearchFilter.IsEqualTo(EmailMessageSchema.From, value),
                "TO" => new SearchFilter.IsEqualTo(EmailMessageSchema.ToRecipients, value),
                "CC" => new SearchFilter.IsEqualTo(EmailMessageSchema.CcRecipients, value),
                "DATE" => new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                    new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeReceived, date), new SearchFilter.IsLessThan(ItemSchema.DateTimeReceived, date.AddDays(1))),
                "DATEBEFORE" => new SearchFilter.IsLessThan(ItemSchema.DateTimeReceived, date),
                "DATEAFTER" => new SearchFilter.IsGreaterThan(ItemSchema.DateTimeReceived, date),
                "NOTSEEN" => new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, false),
                "SEEN" => new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, true),
                _ => null
            };
        }
    }
}
