/*
 * Implements IEvent for the Length step: Execute builds a LengthActivity from the given activity
 * and the context variables, then runs it with that same variable list and returns its result
 * without awaiting.
 */
using System.Text.Json;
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

namespace TextManipulationEvents.Length;

public class Length : IEvent
{
    public string EventName { get; set; } = "Length";
    public string Description { get; set; } = "Length Event";

    public async Task<ActivityResult> Execute(
        IExecutionContextData contextExecutionData,
        BaseActivity activity,
        ILogger logger,
        CancellationToken cancellationToken
    )
    {
        LengthActivity eventActivity = new LengthActivity(activity,contextExecutionData.Variables);
        return eventActivity.RunLength(contextExecutionData.Variables,logger);
    }

    public object Clone()
    {
        // A shallow copy suffices because the only state is the two name strings.
        Length clone = (Length)MemberwiseClone();
        return clone;
    }
}
