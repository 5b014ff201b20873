/*
 * Implements IEvent for the IndexOf step: Execute builds an IndexOfActivity from the given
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

namespace TextManipulationEvents.IndexOf;

public class IndexOf : IEvent
{
    public string EventName { get; set; } = "IndexOf";
    public string Description { get; set; } = "Index Of Event";

    public async Task<ActivityResult> Execute(
        IExecutionContextData contextExecutionData,
        BaseActivity activity,
        ILogger logger,
        CancellationToken cancellationToken
    )
    {
        IndexOfActivity eventActivity = new IndexOfActivity(activity,contextExecutionData.Variables);
        return eventActivity.RunIndexOf(contextExecutionData.Variables,logger);
    }

    public object Clone()
    {
        // A shallow copy suffices because the only state is the two name strings.
        IndexOf clone = (IndexOf)MemberwiseClone();
        return clone;
    }
}
