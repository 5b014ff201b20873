/*
 * Exposes the date-add step as an event: Execute builds a DatetimeAddActivity from the incoming
 * activity and the context's variable list, then runs it synchronously on that same list and
 * returns its result.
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

namespace DatetimeEvents.DatetimeAdd;

    public class DatetimeAdd : IEvent
    {
        public string EventName { get; set; } = "DatetimeAdd";
        public string Description { get; set; } = "DatetimeAdd Event";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DatetimeAddActivity eventActivity = new DatetimeAddActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDatetimeAdd(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone starts with the same EventName and
        /// Description values.
        /// </summary>
        public object Clone()
        {
        var clone = (DatetimeAdd)this.MemberwiseClone();
        return clone;
        }
    }
