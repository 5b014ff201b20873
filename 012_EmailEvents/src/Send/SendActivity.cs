/*
 * Runs one email activity. The constructor copies the generic activity's properties and maps its
 * JSON parameters into a SendParameters with variables resolved. RunSend prepares an encrypted
 * password and fetches messages over IMAP when replying or forwarding without supplied emails. It
 * then connects to SMTP and dispatches to Send, Forward or Reply according to Action. Each
 * connection decrypts the stored password just before authenticating. Any failure, including a
 * false result from the chosen method, becomes an unsuccessful ActivityResult carrying an
 * EmailException. Success and failure results both point to IdNextActivityTrue.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Search;
using MimeKit;
using Parser;
using Translator;
using static System.Net.WebRequestMethods;
using System.Net.NetworkInformation;
using EmailEvents.Send.Methods;
using Exceptions;

namespace EmailEvents.Send
{
    internal class SendActivity : BaseActivity
    {
        /// <summary>
        /// This is set once in the constructor and later changed only when RunSend stores
        /// EncryptedPassword.
        /// </summary>
        private SendParameters _parameters;

        public SendActivity(BaseActivity activity, List<Variable>? variables)
        {
            // Copies each public property of the incoming activity onto this instance by name, so
            // ActivityParameters is filled before it is parsed below.
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // The raw JSON is mapped first, and ParseActivity2 then resolves variables on that
            // mapped object, so the two calls must run in this order.
            SendParameters parameters = JsonActivityParser.MapJsonToClass<SendParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<SendParameters>(parameters, variables, true);
        }
        public ActivityResult RunSend(List<Variable> variables, ILogger logger)
        {
            List<MimeMessage> mails = new List<MimeMessage>();

            try
            {
                // Without a plain password, SecurePassword names a variable whose value is taken
                // as already encrypted. Otherwise the resolved password is encrypted here. Either
                // way, EncryptedPassword ends up in the form the connection methods decrypt.
                if (string.IsNullOrEmpty(_parameters.Password))
                {
                    _parameters.EncryptedPassword = (string)variables.GetVariable(_parameters.SecurePassword).Value;
                }
                else
                {
                    _parameters.EncryptedPassword = StringExtensions.Encrypt(_parameters._Password, "<ENCRYPTION-KEY>");
                }

                using ImapClient clientIm = new ImapClient();

                try
                {
                    //LEEMOS EL EMAIL
                    if (_parameters.Action.ToUpper() != "SEND" && _parameters.UseEmails == false)
                    {
                        IMAPConection(_parameters, clientIm);
                        mails = GetMail(_parameters, clientIm);
                    }
                    //Si el valor es true implica que el usuario nos ha pasado el mail (Sin necesidad de consultar)
                    else if (_parameters.Action.ToUpper() == "REPLY" && _parameters.UseEmails == true)
                    {
                        mails.Add((MimeMessage)variables.GetVariable(_parameters.EmailToReply).Value);
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere in the IMAP step, including the search and the fetch,
                    // returns at once with the IMAP connection message.
                    return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, 
                        new EmailException(message: Localization.Translate("Mail_ExceptionConnectingIMAPClient"), innerException: ex));
                }

                using (SmtpClient clientSmt = new SmtpClient())
                {
                    try
                    {
                        SMTPConnection(_parameters, clientSmt);
                    }
                    catch (Exception ex)
                    {
                        return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, 
                            new EmailException(message: Localization.Translate("Mail_ExceptionConnectingSMTPClient"), innerException: ex));
                    }

                    // Action is compared in upper case, so "send" also matches. An unknown action
                    // throws, and the outer catch wraps the exception in the sending error.
                    bool sucess = _parameters.Action.ToUpper() switch
                    {
                        "SEND" => Methods.Send.SendMethod(_parameters, clientSmt),
                        "FORWARD" => Methods.Forward.ForwardMethod(_parameters, mails, clientSmt),
                        "REPLY" => Methods.Reply.ReplyMethod(_parameters, mails, clientSmt),
                        _ => throw new EmailException($"{Localization.Translate("Mail_ExceptionUnknownAction")} {_parameters.Action}")
                    };
                    // A false result is turned into an exception for the outer catch. On that path
                    // the using disposes the SMTP client without the explicit Disconnect below.
                    if (!sucess) throw new EmailException(Localization.Translate("Mail_ExceptionSending"));
                    clientSmt.Disconnect(true);
                }

                clientIm.Disconnect(true);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0,
                       _parameters.IdNextActivityTrue, null, new EmailException(message: Localization.Translate("Mail_ExceptionSending"), innerException: e));
            }
        }

        private static void IMAPConection(SendParameters _parameters, ImapClient clientImap)
        {
            //Conectamos al servidor del correo de correo
            clientImap.Connect(_parameters._IMAPHost, _parameters._IMAPPort, MailKit.Security.SecureSocketOptions.SslOnConnect);
            //Nos autentificamos para acceder al buzon
            clientImap.Authenticate(_parameters._User, StringExtensions.Decrypt(_parameters.EncryptedPassword, "<ENCRYPTION-KEY>"));
        }

        private static void SMTPConnection(SendParameters _parameters, SmtpClient clientSmtp)
        {
            // Passing true also selects SSL on connect for SMTP.
            clientSmtp.Connect(_parameters._SMTPHost, _parameters._SMTPPort, true);
            clientSmtp.Authenticate(_parameters._User, StringExtensions.Decrypt(_parameters.EncryptedPassword, "<ENCRYPTION-KEY>"));
        }

        private static List<MimeMessage> GetMail(SendParameters _parameters, ImapClient client)
        {
            SearchQuery searchAux = new SearchQuery();
            List<MimeMessage> mails = new List<MimeMessage>();

            // Only the inbox is searched, and it is opened read-only.
            client.Inbox.Open(FolderAccess.ReadOnly);

            // The filter is compared in upper case. Any unlisted value searches all messages, and
            // key-based filters with a null or empty key keep the initial query.
            switch (_parameters.Filter.ToUpper())
            {
                case "NOT SEEN":
                    searchAux = SearchQuery.NotSeen;
                    break;
                case "SEEN":
                    searchAux = SearchQuery.Seen;
                    break;
                case "SUBJECT":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        searchAux = SearchQuery.SubjectContains(_parameters._FilterKey);
                    }
                    break;
                case "BODY":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        searchAux = SearchQuery.BodyContains(_parameters._FilterKey);
                    }
                    break;
                case "TO":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        searchAux = SearchQuery.ToContains(_parameters._FilterKey);
                    }
                    break;
                case "CC":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        searchAux = SearchQuery.CcContains(_parameters._FilterKey);
                    }
                    break;
                case "NOT ANSWERED":
                    searchAux = SearchQuery.NotAnswered;
                    break;
                case "DATE":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        // DateTime.Parse follows the current culture. An unparseable key throws,
                        // and RunSend reports it as an IMAP error.
                        DateTime dateAux = DateTime.Parse(_parameters._FilterKey);
                        searchAux = SearchQuery.DeliveredOn(dateAux);
                    }
                    break;
                case "DATE BEFORE":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        DateTime dateAux = DateTime.Parse(_parameters._FilterKey);
                        searchAux = SearchQuery.DeliveredBefore(dateAux);
                    }
                    break;
                case "DATE AFTER":
                    if (_parameters._FilterKey != null && !_parameters._FilterKey.Equals(""))
                    {
                        DateTime dateAux = DateTime.Parse(_parameters._FilterKey);
                        searchAux = SearchQuery.DeliveredAfter(dateAux);
                    }
                    break;
                default:
                    searchAux = SearchQuery.All;
                    break;
            }

            var results = client.Inbox.Search(searchAux);

            //Comparamos si el nº de email es menor que numero de correos del resultado
            if (_parameters._NumberEmails < results.Count)
            {
                for (int i = 0; i < _parameters._NumberEmails; i++)
                {
                    mails.Add(client.Inbox.GetMessage(results[i]));
                }
            }
            else
            {
                foreach (MailKit.UniqueId uniqueId in results)
                {
                    mails.Add(client.Inbox.GetMessage(uniqueId));
                }
            }

            return mails;
        }
    }
}
