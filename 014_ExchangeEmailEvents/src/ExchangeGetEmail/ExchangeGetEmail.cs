/*
 * Exposes the ExchangeGetEmail event and a serializable pair of a filter and a filter key. Execute
 * builds an ExchangeGetEmailActivity from the incoming activity and the context variables, then
 * returns whatever its RunExchangeEmail produces.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using DataModels.Parameters;
using Microsoft.Exchange.WebServices.Data;
using System.Text.Json.Serialization;
using System.Text.Json;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using HtmlAgilityPack;
using System.Threading;
using Parser;
using Translator;
namespace ExchangeEmailEvents.ExchangeGetEmail
{
    [Serializable]
    public class ExchangeEmailFilter
    {
        public string Filter{ get; set; }
        /// <summary>
        /// Only the key carries ParameterWithVariables; Filter does not.
        /// </summary>
        [ParameterWithVariables] public string FilterKey { get; set; }

        public ExchangeEmailFilter(string filter, string filterKey)
        {
            Filter = filter;
            FilterKey = filterKey;
        }

        /// <summary>
        /// The parameterless constructor lets a serializer create an empty instance and then fill
        /// both properties through their setters.
        /// </summary>
        public ExchangeEmailFilter()
        {
        }
    }

    // inheritance for register this class as an event

    public class ExchangeGetEmail : IEvent
    {
        public string EventName { get; set; } = "ExchangeGetEmail";
        public string Description { get; set; } = "Exchange Get Email Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeGetEmailActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunExchangeEmail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone starts with the same event name
            // and description strings.
            ExchangeGetEmail eventObject = (ExchangeGetEmail)this.MemberwiseClone();
            return eventObject;
        }
    }
}
