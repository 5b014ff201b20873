/*
 * Exposes the date-create step as an event: Execute builds a DatetimeCreateActivity from the
 * incoming activity and the context's variables, then runs it synchronously on that list and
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

namespace DatetimeEvents.DatetimeCreate;

    public class DatetimeCreate : IEvent
    {
        public string EventName { get; set; } = "DatetimeCreate";
    public string Description { get; set; } = "Datetime Create Event";
    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
    {
        DatetimeCreateActivity eventActivity = new DatetimeCreateActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunDatetimeCreate(contextExecutionData.Variables, logger);
    }

    /// <summary>
    /// MemberwiseClone returns a shallow copy carrying the same name and description.
    /// </summary>
    public object Clone()
    {
        var clone = (DatetimeCreate)this.MemberwiseClone();
        return clone;
    }

}
