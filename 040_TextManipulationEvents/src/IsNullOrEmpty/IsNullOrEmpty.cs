/*
 * Implements IEvent for the IsNullOrEmpty step: Execute builds an IsNullOrEmptyActivity from the
 * given activity and the context variables, runs it with that same list, and returns the branching
 * result without awaiting.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using Translator;

namespace TextManipulationEvents.IsNullOrEmpty;

public class IsNullOrEmpty : IEvent
{
    public string EventName { get; set; } = "IsNullOrEmpty";
    public string Description { get; set; } = "IsNullOrEmpty Event";

    public async Task<ActivityResult> Execute(
        IExecutionContextData contextExecutionData,
        BaseActivity activity,
        ILogger logger,
        CancellationToken cancellationToken
    )
    {
        IsNullOrEmptyActivity eventActivity = new IsNullOrEmptyActivity(activity,contextExecutionData.Variables);
        return eventActivity.RunIsNullOrEmpty(contextExecutionData.Variables,logger);
    }

    public object Clone()
    {
        // A shallow copy suffices because the only state is the two name strings.
        IsNullOrEmpty clone = (IsNullOrEmpty)MemberwiseClone();
        return clone;
    }
}
