/*
 * Reads mail over IMAP. RunGetEmail resolves credentials, connects (through a proxy when the
 * global HTTP settings enable one), builds a search from the configured filters, downloads the
 * matches and stores them as a list variable. It also writes the host, port, user and re-encrypted
 * password into four fixed-name internal variables. The step routes to IdNextActivityTrue when at
 * least one message was found and to IdNextActivityFalse otherwise. Connection failures and later
 * failures return EmailExceptions with different message keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BasicPackageCommonData;

using DataModels;
using DataModels.Parameters;

using EmailEvents.GetEmail;

using Exceptions;
using Exceptions.generic;

using Extensions;

using GlobalVariables;

using Logger;

using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Proxy;
using MailKit.Search;

using MimeKit;

using Newtonsoft.Json;

using Parser;

using Translator;

using Utils;

namespace EmailEvents.GetEmail
{
    public class GetEmailActivity : BaseActivity
    {
        GetEmailParameters _parameters;

        /// <summary>
        /// Uses the same loading as the forward step: every public property of the passed activity
        /// must exist here by name, and the JSON parameters are resolved against the variables
        /// afterwards.
        /// </summary>
        public GetEmailActivity(BaseActivity activity, List<Variable> variables)
        {
            //Load properties of activity
            foreach (var propActionActivity in activity.GetType().GetProperties())
            {                
                this.GetType().GetProperty(propActionActivity.Name).SetValue(this, propActionActivity.GetValue(activity, null), null);

            }
            //Load json of MailParameters to _parameters
            GetEmailParameters testClass = JsonActivityParser.MapJsonToClass<GetEmailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<GetEmailParameters>(testClass, variables, true);
        }

        /// <summary>
        /// Unlike the forward step, resolved credentials are written back into _parameters, because
        /// the connection helper and the connection variables below read them from there.
        /// </summary>
        public ActivityResult RunGetEmail(List<Variable> variables, ILogger logger)
        {
            try
            {
                
                // Assign account parameters to variables
                if (!string.IsNullOrEmpty(_parameters.AccountVariableName))
                {
                    // The variable must hold a MailAccount. Its values replace any host, port,
                    // user and password resolved from the step's own parameters, and the port goes
                    // through a string and back to an int.
                    var MailAccount = (MailAccount)variables.GetVariableValue(_parameters.AccountVariableName);
                    _parameters._Password =(string)JsonActivityParser.GetParameterValue(MailAccount.Password.Decrypt(), typeof(string), false, variables);
                    _parameters._IMAPPort = (int)JsonActivityParser.GetParameterValue((MailAccount.ImapPort).ToString(), typeof(int), false, variables);
                    _parameters._IMAPHost = (string)JsonActivityParser.GetParameterValue(MailAccount.ImapHost, typeof(string), false, variables);
                    _parameters._User = (string)JsonActivityParser.GetParameterValue(MailAccount.Username, typeof(string), false, variables);
                }
                else
                {

                    if (string.IsNullOrEmpty(_parameters._Password))
                    {
                        // Runs only when no password was resolved: SecurePassword names a variable
                        // holding the encrypted password, which is decrypted here.
                        _parameters._Password = ((string)variables.GetVariable(_parameters.SecurePassword).Value).Decrypt();
                    }

                }

                // A using declaration, so the client is disposed only when the method returns,
                // after the result is built.
                using var client = new ImapClient();


                try
                {
                    //Create IMAP Connection
                    IMAPConection(_parameters, client);

                }
                catch (Exception innerException)
                {
                    // Returns with both next-activity ids null, unlike the final catch, which
                    // passes IdNextActivityTrue.
                    return BuildActivityResult(false, true, false, 0, null, null, new EmailException(Localization.Translate("Mail_ExceptionConnectingIMAPClient", "BasicPackageTranslator"), innerException));
                }

                //Get filtered mails
                var lmails = GetMail(_parameters, client);
                // An existing variable with this name is overwritten, so repeated runs replace the
                // previous list instead of appending to it.
                CreateListMailVariable(ref variables, _parameters.VariableName, lmails);

                //Create email connection variables for GetNextEmail
                CreateEmailConnectionVariable(ref variables, "_Host_GetEmailEvent", _parameters._IMAPHost, "String");
                CreateEmailConnectionVariable(ref variables, "_Port_GetEmailEvent", _parameters._IMAPPort, "Integer");
                CreateEmailConnectionVariable(ref variables, "_User_GetEmailEvent", _parameters._User, "String");
                // The password is encrypted again before it is stored, and all four variables are
                // written even when the search found nothing.
                CreateEmailConnectionVariable(ref variables, "_Pass_GetEmailEvent", _parameters._Password.Encrypt(), "String");

                //If mail list is not empty
                if (lmails.Any())
                {
                    return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
                }

                return BuildActivityResult(false, false, false, 0, null, _parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                // Catches failures after connecting, such as a missing variable, an unreadable
                // date filter key, or a search or fetch error.
                return BuildActivityResult(false, true, false, 0, _parameters.IdNextActivityTrue, exception:new EmailException(Localization.Translate("Mail_ExceptionReadingMail", "BasicPackageTranslator"), ex));
            }


        }
        /// <summary>
        /// ConfigureProxy sets ProxyClient on the same instance it returns, so the caller's client
        /// gets the proxy before Connect. SslOnConnect starts TLS at once, so the port must expect
        /// implicit TLS.
        /// </summary>
        private static void IMAPConection(GetEmailParameters _parameters, ImapClient clientImap)
        {
            // Configurar el proxy si está habilitado
            if (HttpClientSingleton.Instance._currentUseProxy)
            {
                clientImap = ConfigureProxy(clientImap);
            }

            //Connect to mail inbox
            clientImap.Connect(_parameters._IMAPHost, _parameters._IMAPPort, MailKit.Security.SecureSocketOptions.SslOnConnect);
            //Authenticate with IMAP
            clientImap.Authenticate(_parameters._User, _parameters._Password);
        }

        /// <summary>
        /// Both ports come from the same proxy port setting and differ only in their fallback when
        /// it is not a number. For "3128" both are 3128; for an empty value, HTTP uses 8080 and
        /// SOCKS5 uses 1080. SOCKS5 is tried only if creating the HTTP proxy client throws, and a
        /// proxy that fails later during Connect is not retried. If both attempts throw, the new
        /// exception carries only the first error's message.
        /// </summary>
        private static ImapClient ConfigureProxy(ImapClient imapClient)
        {
            var proxyAdress = HttpClientSingleton.Instance._currentProxyUrl;
            var port = int.TryParse(HttpClientSingleton.Instance._currentProxyPort, out int progressToolPort) ? progressToolPort : 8080; //Http
            var socketPort = int.TryParse(HttpClientSingleton.Instance._currentProxyPort, out int progressToolPortSocket) ? progressToolPortSocket : 1080; //Socket5
            var user = HttpClientSingleton.Instance._currentProxyUser;
            var pass = HttpClientSingleton.Instance._currentProxyPass;

            // Configurar credenciales si hay autenticación
            try
            {
                var proxyCredentials = new System.Net.NetworkCredential(user, pass);

                // Configurar proxy HTTP
                var httpProxy = new HttpProxyClient(proxyAdress, port, proxyCredentials);
                imapClient.ProxyClient = httpProxy;
            }
            catch (Exception e)
            {
                try
                {
                    var proxyCredentials = new System.Net.NetworkCredential(user, pass);

                    // Configurar proxy SOCKS5
                    var socksProxy = new Socks5Client(proxyAdress, socketPort, proxyCredentials);
                    imapClient.ProxyClient = socksProxy;
                }
                catch
                {
                    throw new Exception("No se pudo conectar con ningún tipo de proxy: " + e.Message);
                }
            }


            return imapClient;
        }
        /// <summary>
        /// Opens the inbox read-only, so searching and fetching do not change message flags. The
        /// starting query is All, so an empty Filters list returns every message, but Filters
        /// itself must not be null.
        /// </summary>
        private static List<MimeMessage> GetMail(GetEmailParameters _parameters, ImapClient client)
        {
            //Save the mails that have achieved the conditions
            List<UniqueId> filteredMails = new List<UniqueId>();
            List<MimeMessage> messages = new List<MimeMessage>();

            //Look for mails in inbox
            client.Inbox.Open(FolderAccess.ReadOnly);
            SearchQuery query = QueryBuilder("", "");

            //Search load
            if (_parameters.Filters.Count > 0)
            {
                query = QueryBuilder(_parameters.Filters[0].Filter, _parameters.Filters[0]._FilterKey);

            }
            // Later filters are ANDed onto the first: [NOTSEEN, SUBJECT "Invoice"] matches unread
            // messages whose subject contains Invoice.
            for (int i = 1; i < _parameters.Filters.Count; i++)
            {

                var _query = QueryBuilder(_parameters.Filters[i].Filter, _parameters.Filters[i]._FilterKey);

                //Add more conditions to the search
                query = query.And(_query);
            }
            List<UniqueId> seach = [];
            seach = client.Inbox.Search(query).ToList();
            // An empty NumberEmails means no limit. Otherwise the first _NumberEmails UIDs, in the
            // order the server returned them, are kept, but only when that number is below the
            // match count. With 10 matches, 3 keeps three, 15 keeps all ten, and 0 keeps none.
            if (!_parameters.NumberEmails.Equals("") && _parameters._NumberEmails < seach.Count)
            {
                for (int i = 0; i < _parameters._NumberEmails; i++)
                {
                    filteredMails.Add(seach[i]);
                }
            }
            else
            {
                foreach (var mail in seach)
                {
                    filteredMails.Add(mail);
                }
            }

            //Get mails one by one
            foreach (var i in filteredMails)
            {

                // Each kept message is fetched with its own GetMessage call, one request per UID.
                messages.Add(client.Inbox.GetMessage(i));
            }
            return messages;
        }
        /// <summary>
        /// Filter names match case-insensitively. An unknown name, or a SUBJECT, BODY, TO, FROM, CC
        /// or date filter with an empty key, yields All, which has no effect once ANDed with other
        /// filters. NOTSEEN, SEEN and NOTANSWERED ignore the key.
        /// </summary>
        public static SearchQuery QueryBuilder(string filterMail, string filterKey)
        {


            switch (filterMail.ToUpper())
            {
                case "NOTSEEN":
                    return SearchQuery.NotSeen;
                case "SEEN":
                    return SearchQuery.Seen;
                case "SUBJECT":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        return SearchQuery.SubjectContains(filterKey);
                    }
                    break;
                case "BODY":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        return SearchQuery.BodyContains(filterKey);
                    }
                    break;
                case "TO":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        filterKey = filterKey.Replace(",", ";");
                        List<string> filter = filterKey.Split(';').ToList();
                        SearchQuery result = SearchQuery.ToContains(filter[0]);
                        for (int i = 1; i < filter.Count; i++)
                        {
                            result = result.Or(SearchQuery.ToContains(filter[i]));
                        }
                        return result; ;
                    }
                    break;
                case "FROM":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        // Same splitting as TO, applied to the From header.
                        filterKey = filterKey.Replace(",", ";");
                        List<string> filter = new List<string>();
                        filter = filterKey.Split(';').ToList();
                        SearchQuery result = SearchQuery.FromContains(filter[0]);
                        for (int i = 1; i < filter.Count; i++)
                        {
                            result = result.Or(SearchQuery.FromContains(filter[i]));
                        }
                        return result; ;
                    }
                    break;
                case "CC":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        // Same splitting as TO, applied to the Cc header.
                        filterKey = filterKey.Replace(",", ";");
                        List<string> filter = new List<string>();
                        filter = filterKey.Split(';').ToList();
                        SearchQuery result = SearchQuery.CcContains(filter[0]);
                        for (int i = 1; i < filter.Count; i++)
                        {
                            result = result.Or(SearchQuery.CcContains(filter[i]));
                        }
                        return result; ;
                    }
                    break;
                case "NOTANSWERED":
                    return SearchQuery.NotAnswered;
                case "DATE":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        // DateTime.Parse uses the current culture. A key it cannot read throws,
                        // and RunGetEmail reports that as a reading error.
                        DateTime dateTime = DateTime.Parse(filterKey);
                        return SearchQuery.DeliveredOn(dateTime);
                    }
                    break;
                case "DATEBEFORE":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        DateTime dateTime = DateTime.Parse(filterKey);
                        return SearchQuery.DeliveredBefore(dateTime);
                    }
                    break;
                case "DATEAFTER":
                    if (!String.IsNullOrEmpty(filterKey))
                    {
                        DateTime dateTime = DateTime.Parse(filterKey);
                        return SearchQuery.DeliveredAfter(dateTime);
                    }
                    break;
                default:
                    return SearchQuery.All;
            }
            return SearchQuery.All;
        }

        /// <summary>
        /// Stores the fetched messages under the given name. An existing variable gets the new list
        /// as its value; otherwise an internal list variable of the Mail type is added. Returns
        /// true on every path.
        /// </summary>
        public static bool CreateListMailVariable(ref List<Variable> variables, string name, List<MimeMessage> mails)
        {
            bool result = true;
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(mails, name);
            }
            else
            {
                Variable variable = new Variable()
                {
                    Name = name,
                    IsList = true,
                    IsTable = false,
                    ExpandedType = VariableTypeDefinitions.VariableTypes["Mail"],
                    IsInternal = true,
                    Value = mails,
                };

                variables.AddVariable(variable);
            }

            return result;
        }
        /// <summary>
        /// Uses the same create-or-replace pattern for a single value. The type must be a key of
        /// Globals.VariableTypes, and the callers above pass only String or Integer. Returns true
        /// on every path.
        /// </summary>
        public static bool CreateEmailConnectionVariable(ref List<Variable> variables, string name, object value, string type)
        {
            bool result = true;
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                Variable variable = new Variable()
                {
                    Name = name,
                    IsList = false,
                    IsTable = false,
                    ExpandedType = Globals.VariableTypes[type],
                    IsInternal = true,
                    Value = value,
                };

                variables.AddVariable(variable);
            }

            return result;
        }
    }
}
