/*
 * Exposes the date-difference step as an event: Execute builds a DatetimeDifferenceActivity from
 * the incoming activity and the context's variables, then runs it synchronously and returns its
 * integer result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using System.Threading;
using Logger;
using Parser;
using Exceptions.generic;
using Translator;
using System.Runtime.CompilerServices;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeDifference;

    public class DatetimeDifference : IEvent
    {
        public string EventName { get; set; } = "DatetimeDifference";
        public string Description { get; set; } = "Datetime Difference Event";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DatetimeDifferenceActivity eventActivity = new DatetimeDifferenceActivity(activity, contextExecutionData.Variables);
            return eventActivity.DatetimeDifference(contextExecutionData.Variables, logger);
    }

        /// <summary>
        /// MemberwiseClone returns a shallow copy with the same name and description.
        /// </summary>
        public object Clone()
        {
            var clone = (DatetimeDifference)this.MemberwiseClone();
            return clone;
        }
    }
