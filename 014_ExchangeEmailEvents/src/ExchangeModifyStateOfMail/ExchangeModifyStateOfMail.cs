using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions.generic;
using Exceptions;
using Extensions;
using HtmlAgilityPack;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Text.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Parser;
using DataModels.Parameters;
using Translator;
using System.Net.Mail;
using ExchangeEmailEvents.ExchangeModifyStateOfMail.Methods;

namespace ExchangeEmailEvents.ExchangeModifyStateOfMail
{
    public class ExchangeModifyStateOfMail : IEvent
    {
        public string EventName { get; set; } = "ExchangeModifyStateOfMail";
        public string Description { get; set; } = "Evento de Modificacón de estado de emails Exchange";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeModifyStateOfMailActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunModifyState(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ExchangeModifyStateOfMail eventObject = (ExchangeModifyStateOfMail)this.MemberwiseClone();
            return eventObject;
        }
    }

    public class ExchangeModifyStateOfMailActivity : BaseActivity
    {
        private ExchangeModifyStateOfMailParameters _parameters;
        public ExchangeModifyStateOfMailActivity(BaseActivity activity, List<Variable> variables)
        {
            //Translate properties (from = "origin" to = "destinty")
            foreach (var property in activity.GetType().GetProperties())
            {
                var myProperty = this.GetType().GetProperty(property.Name);
                var sourceValue = property.GetValue(activity, null);
                myProperty.SetValue(this, sourceValue, null);
            }

            //Map object
            var unParsedparameters = JsonActivityParser.MapJsonToClass<ExchangeModifyStateOfMailParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2<ExchangeModifyStateOfMailParameters>(unParsedparameters, variables, true);
        }

        public ActivityResult RunModifyState(List<Variable> variables, ILogger logger)
        {

            bool responseVariable = false;
            List<EmailMessage> emails = new List<EmailMessage>();
            EmailMessage email = null;

            try
            {
                // Connect to exchange
                ExchangeService exchange = ConnectExchange(_parameters, ref variables);

                try
                {
                    
                    email = (EmailMessage)variables.GetVariable(_parameters.MailVariable).Value;
                    
                }
                catch
                {
                    
                    responseVariable = true;
                    emails = (List<EmailMessage>)variables.GetVariable(_parameters.MailVariable).Value;
                    
                }
                if (!responseVariable)
                {
                    emails.Add(email);
                }


                for (int i = 0; i < emails.Count; i++)
                {
                    if (exchange != null)
                    {
                        switch (_parameters.Action.ToUpper())
                        {
                            case "ARCHIVE":
                                Methods.Methods.ArchiveMethod(_parameters,exchange, emails[i]);
                                break;
                            case "DELETE":
                                Methods.Methods.DeleteMethod(_parameters,exchange, emails[i]);
                                break;
                            case "READ":
                                Methods.Methods.MarkAsReadMethod(_parameters, exchange, emails[i]);
                                break;
                            case "UNSEEN":
                                Methods.Methods.MarkAsUnseenMethod(_parameters, exchange, emails[i]);
                                break;
                        }
                    }
                    else
                    {
                        return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new EmailException(Localization.Translate("Mail_ExceptionReadingMail", "BasicPackageTranslator")));
                    }
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, null, null); ;

            }
            catch (Exception error)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new EmailException(Localization.Translate("Mail_ExceptionReadingMail", "BasicPackageTranslator"), error));
            }
        }
        

        private static ExchangeService ConnectExchange(ExchangeModifyStateOfMailParameters _parameters, ref List<Variable> variables)
        {
            
            string user = (string)variables.GetVariable("_User_ExchangeGetEmailEvent").Value;
            string domain = (string)variables.GetVariable("_Domain_ExchangeGetEmailEvent").Value;
            string? pass = (string)variables.GetVariable("_Pass_ExchangeGetEmailEvent").Value;
            
            ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2013_SP1)
            {
            };
            try
            {
                service.Credentials = new WebCredentials(user, StringExtensions.Decrypt(pass), domain);
            }
            catch
            {
                service.Credentials = new WebCredentials(user, pass, domain);
            }
            service.Url = new Uri("https://outlook.office365.com/ews/exchange.asmx");
            if (service != null)
            {
                return service;
            }
            else
            {
                return null;
            }

        }
    }

    public class ExchangeModifyStateOfMailParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string MailVariable { get; set; }
        public string Action { get; set; }
    }
}
