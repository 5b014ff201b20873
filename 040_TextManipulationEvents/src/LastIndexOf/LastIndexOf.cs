/*
 * Implements IEvent for the LastIndexOf step: Execute builds a LastIndexOfActivity from the given
 * activity and the context variables, then runs it with that same variable list and returns its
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
using TextManipulationEvents.Methods;

namespace TextManipulationEvents.LastIndexOf;

public class LastIndexOf : IEvent
{
    public string EventName { get; set; } = "LastIndexOf";
    public string Description { get; set; } = "LastIndex Of Event";

    public async Task<ActivityResult> Execute(
        IExecutionContextData contextExecutionData,
        BaseActivity activity,
        ILogger logger,
        CancellationToken cancellationToken
    )
    {
        LastIndexOfActivity eventActivity = new LastIndexOfActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunLastIndexOf(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        // A shallow copy suffices because the only state is the two name strings.
        LastIndexOf clone = (LastIndexOf)MemberwiseClone();
        return clone;
    }
}
