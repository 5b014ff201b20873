/*
 * Searches an Exchange inbox over EWS and stores the matching messages, bound to the service, in a
 * Mail list variable. The constructor copies the source activity's properties and parses its JSON
 * parameters. RunExchangeEmail settles user, domain, URL and password, taking them from an
 * ExchangeMailAccount variable when AccountVariableName is set. It then calls GetMail, which
 * builds credentials, an optional proxy, the endpoint and an AND of the configured filters, and
 * finally saves the messages plus user, domain and encrypted password into variables. Any failure
 * becomes an error result rather than an exception.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using Parser;
using System.Net;
using Translator;

namespace ExchangeEmailEvents.ExchangeGetEmail
{
    internal class ExchangeGetEmailActivity : BaseActivity
    {
        /// <summary>
        /// Filled by the constructor; RunExchangeEmail writes the resolved _User, _Domain, _Url and
        /// _Password back into it before GetMail reads them.
        /// </summary>
        ExchangeGetEmailParameters _parameters;

        public ExchangeGetEmailActivity(BaseActivity activity, List<Variable> variables)
        {
            // Same reflection copy as the extract activity: every public property of the source
            // activity is set here by name.
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            var jsonParameters = JsonActivityParser.MapJsonToClass<ExchangeGetEmailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ExchangeGetEmailParameters>(jsonParameters, variables, true);
        }

        public ActivityResult RunExchangeEmail(List<Variable> variables, ILogger logger)
        {
            try
            {
                List<EmailMessage> EmailMessages;
                if (!string.IsNullOrEmpty(_parameters.AccountVariableName))
                {
                    // With an account variable, all four connection values come from the
                    // ExchangeMailAccount: the stored password is decrypted, and each field is
                    // passed through GetParameterValue with the current variables, replacing
                    // whatever the parsed parameters held. A variable of another type throws
                    // InvalidCastException, caught below.
                    var MailAccount = (ExchangeMailAccount)variables.GetVariableValue(_parameters.AccountVariableName);
                    _parameters._Password = (string)JsonActivityParser.GetParameterValue(MailAccount.Password.Decrypt(), typeof(string), false, variables, "");
                    _parameters._Domain = (string)JsonActivityParser.GetParameterValue(MailAccount.Domain, typeof(string), false, variables, "");
                    _parameters._User = (string)JsonActivityParser.GetParameterValue(MailAccount.User, typeof(string), false, variables, "");
                    _parameters._Url = (string)JsonActivityParser.GetParameterValue(MailAccount.Url, typeof(string), false, variables, "");
                }
                else
                {
                    // Without an account, an empty _Password is filled by decrypting the value of
                    // the variable named by SecurePassword.
                    if (string.IsNullOrEmpty(_parameters._Password))
                    {
                        _parameters._Password = ((string)variables.GetVariable(_parameters.SecurePassword).Value).Decrypt();
                    }
                }
                //Only when manually set 
                if (!string.IsNullOrEmpty(_parameters.SecurePassword))
                {
                    // After this if/else _Password is in encrypted form on both paths: the
                    // SecurePassword variable's raw stored value replaces any decrypted copy,
                    // while a plain password is encrypted here. GetMail decrypts it again, and the
                    // encrypted form is what is saved to _Pass_ExchangeGetEmailEvent.
                    _parameters._Password = (string)variables.GetVariableValue(_parameters.SecurePassword);
                }
                else
                {
                    _parameters._Password = _parameters._Password.Encrypt();
                }
                // The found messages go to VariableName; user, domain and encrypted password are
                // then kept under fixed internal names, so each run overwrites the previous run's
                // values.
                EmailMessages = GetMail(_parameters);
                CreateListMailVariable(ref variables, _parameters.VariableName, EmailMessages);
                CreateEmailConnectionVariable(ref variables, "_User_ExchangeGetEmailEvent", _parameters._User, "String");
                CreateEmailConnectionVariable(ref variables, "_Domain_ExchangeGetEmailEvent", _parameters._Domain, "String");
                CreateEmailConnectionVariable(ref variables, "_Pass_ExchangeGetEmailEvent", _parameters._Password, "String");
                bool stepResult = true;
                bool evalResult = false;
                Guid? nextId = _parameters.IdNextActivityTrue;
                return BuildActivityResult(stepResult, evalResult, SingleOutput, 0, nextId, null, null);
            }
            catch (Exception ex)
            {
                // Any exception, from parsing, credentials, search or binding, ends here and
                // becomes a failed result with evalResult true that carries IdNextActivityTrue and
                // wraps the exception in an EmailException.
                bool stepResult = false;
                bool evalResult = true;
                Guid? nextId = _parameters.IdNextActivityTrue;
                return BuildActivityResult(stepResult, evalResult, SingleOutput, 0, nextId, null, new EmailException(Localization.Translate("Mail_ExceptionReadingMail", "BasicPackageTranslator"), ex));
            }
        }

        /// <summary>
        /// Builds and runs the inbox query; it expects _Password encrypted, _Url set and Filters
        /// non-null, and returns the bound messages.
        /// </summary>
        private static List<EmailMessage> GetMail(ExchangeGetEmailParameters _parameters)
        {
            DateTime date;
            SearchFilter searchFilter = null;
            SearchFilter nextFilter = null;
            SearchFilter finalFilter = null;
            // Create the exchange service object
            var service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
            string Password;
            // Both branches decrypt _Password, which RunExchangeEmail leaves encrypted.
            if (!string.IsNullOrEmpty(_parameters.SecurePassword))
            {
                Password = _parameters._Password.Decrypt();
            }
            else
            {
                Password = _parameters._Password.Decrypt();
            }
            // A non-empty domain produces domain-qualified credentials; otherwise only user and
            // password are sent.
            if (!string.IsNullOrEmpty(_parameters._Domain))
            {
                service.Credentials = new WebCredentials(_parameters._User, Password, _parameters._Domain);
            }
            else
            {
                service.Credentials = new WebCredentials(_parameters._User, Password);
            }
            // Proxy use follows the process-wide HttpClientSingleton settings, not any parameter
            // of this activity.
            if (Utils.HttpClientSingleton.Instance._currentUseProxy)
            {
                service = ConfigureExchangeProxy(service);
            }

            // Set the URL to the Exchange Web Service (EWS)
            if (!string.IsNullOrEmpty(_parameters._Url))
            {
                // The EWS endpoint path is appended unless it is already present in any letter
                // case; trailing slashes are trimmed first, so a base ending in a slash gets
                // exactly one slash before ews. Text that is not an absolute URI makes the Uri
                // constructor throw.
                if (!_parameters._Url.Contains("/ews/exchange.asmx", StringComparison.OrdinalIgnoreCase))
                {
                    service.Url = new Uri(_parameters._Url.TrimEnd('/') + "/ews/exchange.asmx");
                }
                else
                {
                    service.Url = new Uri(_parameters._Url);
                }

            }
            else
            {
                // No URL at all aborts before any search; the exception reaches RunExchangeEmail's
                // catch.
                throw new ExchangeEmailException(Localization.Translate("Exchange_ExceptionNoServerUrl", "BasicPackageTranslator"));
            }

            if (service != null)
            {
                // Define the search filters that will be used to query the inbox
                for (int i = 0; i < _parameters.Filters.Count; i++)
                {
                    string Filter = _parameters.Filters[i].Filter;
                    string FilterKey = _parameters.Filters[i].FilterKey;
                    // Reset per entry: the FROM, TO and CC branches test it for null to start a
                    // fresh OR chain, and an empty key leaves it null so that entry adds nothing.
                    nextFilter = null;
                    switch (Filter.ToUpper())
                    {
                        case "SUBJECT":
                            nextFilter = new SearchFilter.ContainsSubstring(ItemSchema.Subject, FilterKey);
                            break;

                        case "BODY":
                            nextFilter = new SearchFilter.ContainsSubstring(ItemSchema.Body, FilterKey);
                            break;

                        case "DATE":
                            // DateTime.Parse follows the current culture and throws on unparseable
                            // text. The window runs from the parsed instant up to, but not
                            // including, one day later: a key at midnight of day D matches mail
                            // received on D only.
                            date = DateTime.Parse(FilterKey);
                            //from date 12:00 am
                            var searchFilter1 = new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeReceived, date);
                            //to date 11:59 pm
                            var searchFilter2 = new SearchFilter.IsLessThan(ItemSchema.DateTimeReceived, date.AddDays(1));
                            nextFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, searchFilter1, searchFilter2);
                            break;

                        case "DATEBEFORE":
                            date = DateTime.Parse(FilterKey);
                            // Strictly before the parsed instant; mail received exactly then is
                            // excluded.
                            nextFilter = new SearchFilter.IsLessThan(ItemSchema.DateTimeReceived, date);
                            break;

                        case "DATEAFTER":
                            date = DateTime.Parse(FilterKey);
                            // Strictly after; mail received exactly at the parsed instant is
                            // excluded.
                            nextFilter = new SearchFilter.IsGreaterThan(ItemSchema.DateTimeReceived, date);
                            break;

                        case "FROM":
                            if (!string.IsNullOrEmpty(FilterKey))
                            {
                                // Commas and semicolons both separate addresses. Each becomes an
                                // equality test on From, ORed onto the chain with the newest
                                // first: a;b gives Or(From = b, From = a). An empty entry from a
                                // trailing separator is still added.
                                FilterKey = FilterKey.Replace(",", ";");
                                var FilterKeyList = FilterKey.Split(';').ToList();
                                for (int j = 0; j < FilterKeyList.Count; j++)
                                {
                                    searchFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.From, FilterKeyList[j]);
                                    if (nextFilter == null)
                                    {
                                        nextFilter = searchFilter;
                                    }
                                    else
                                    {
                                        nextFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.Or, searchFilter, nextFilter);
                                    }

                                }
                            }

                            break;

                        case "TO":
                            if (!string.IsNullOrEmpty(FilterKey))
                            {
                                // Same splitting and OR chaining as FROM, tested against
                                // ToRecipients.
                                FilterKey = FilterKey.Replace(",", ";");
                                var FilterKeyList = FilterKey.Split(';').ToList();
                                for (int j = 0; j < FilterKeyList.Count; j++)
                                {
                                    searchFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.ToRecipients, FilterKeyList[j]);
                                    if (nextFilter == null)
                                    {
                                        nextFilter = searchFilter;
                                    }
                                    else
                                    {
                                        nextFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.Or, searchFilter, nextFilter);
                                    }

                                }
                            }

                            break;

                        case "CC":
                            if (!string.IsNullOrEmpty(FilterKey))
                            {
                                // Same splitting and OR chaining as FROM, tested against
                                // CcRecipients.
                                FilterKey = FilterKey.Replace(",", ";");
                                var FilterKeyList = FilterKey.Split(';').ToList();
                                for (int j = 0; j < FilterKeyList.Count; j++)
                                {
                                    searchFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.CcRecipients, FilterKeyList[j]);
                                    if (nextFilter == null)
                                    {
                                        nextFilter = searchFilter;
                                    }
                                    else
                                    {
                                        nextFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.Or, searchFilter, nextFilter);
                                    }

                                }
                            }

                            break;

                        case "NOTSEEN":
                            nextFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, false);
                            break;

                        case "SEEN":
                            nextFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, true);
                            break;

                        case "NOTANSWERED":
                            // 0x1081, the last verb executed, is set once the mail is replied to or forwarded
                            nextFilter = new SearchFilter.Not(new SearchFilter.Exists(new ExtendedPropertyDefinition(0x1081, MapiPropertyType.Integer)));
                            break;
                        default:
                            // Unknown filter names yield null and are skipped by the combination
                            // step below.
                            nextFilter = null;
                            break;
                    }
                    // The first non-null condition seeds finalFilter and each later one is ANDed
                    // onto it, so the entries narrow the search together. With an empty list or
                    // only unknown names finalFilter stays null and is passed to FindItems as is.
                    if (finalFilter == null)
                    {
                        finalFilter = nextFilter;
                    }
                    else if (nextFilter != null)
                    {
                        finalFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, finalFilter, nextFilter);
                    }
                }
                // Execute the search using the specified filters
                var findResults = service.FindItems(WellKnownFolderName.Inbox, finalFilter, new ItemView(_parameters._NumberOfMessages));

                // Loop through the search results and extract the email messages
                var emailMessages = new List<EmailMessage>();
                // ItemView caps the search at _NumberOfMessages items and only that one page is
                // read; each hit is then bound separately, one server call per message, so the
                // returned EmailMessage objects stay tied to this service.
                foreach (var item in findResults)
                {
                    var emailMessage = EmailMessage.Bind(service, item.Id);

                    emailMessages.Add(emailMessage);
                }
                return emailMessages;
            }
            return null;
        }

        /// <summary>
        /// Creates or modifies an email connection
        /// </summary>
        public static bool CreateEmailConnectionVariable(ref List<Variable> variables, string name, object value, string type)
        {
            // Looks the type name up in Globals.VariableTypes only when creating; an existing
            // variable keeps its type and just gets the new value. Returns true on every path.
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.IsList = false;
                variable.IsTable = false;
                variable.ExpandedType = Globals.VariableTypes[type];
                variable.IsInternal = true;
                variable.Value = value;
                variables.AddVariable(variable);
            }
            return true;
        }

        /// <summary>
        /// Creates or modifies a listmail variable
        /// </summary>
        public static bool CreateListMailVariable(ref List<Variable> variables, string name, List<EmailMessage> mails)
        {
            // Like CreateEmailConnectionVariable, but a new variable is a list typed from the Mail
            // entry of VariableTypeDefinitions, holding the bound messages.
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(mails, name);
            }
            else
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.IsList = true;
                variable.IsTable = false;
                variable.ExpandedType = VariableTypeDefinitions.VariableTypes["Mail"];
                variable.IsInternal = true;
                variable.Value = mails;
                variables.AddVariable(variable);
            }
            return true;
        }

        private static ExchangeService ConfigureExchangeProxy(ExchangeService exchange)
        {
            // Proxy settings are read from the shared HttpClientSingleton; a port that does not
            // parse as an integer falls back to 8080. The address is built as url:port with local
            // bypass off, and the same service instance is returned after being given the proxy.
            string proxyUrl = Utils.HttpClientSingleton.Instance._currentProxyUrl;
            int proxyport = int.TryParse(Utils.HttpClientSingleton.Instance._currentProxyPort, out int port) ? port : 8080;
            string user = Utils.HttpClientSingleton.Instance._currentProxyUser;
            string pass = Utils.HttpClientSingleton.Instance._currentProxyPass;
            // Create a proxy for the request
            WebProxy webProxy = new WebProxy(proxyUrl + ":" + proxyport, false)
            {
                Credentials = new NetworkCredential(user, pass)
            };

            exchange.WebProxy = webProxy;
            return exchange;
        }
    }
}
