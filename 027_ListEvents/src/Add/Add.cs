/*
 * Entry point for adding an item to a list variable: Execute wraps the generic activity in an
 * AddActivity built from the context's variables and returns the result of RunAdd.
 */
using DataModels;
using DataModels.Interfaces;
using DataModels.ExecutionContext.V1;
using DataModels.ExecutionContext;
using Exceptions.generic;

namespace ListEvents.Add;

public class Add : IEvent
{
    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, DataModels.BaseActivity activity,
        Logger.ILogger logger, CancellationToken cancellationToken)
    {
        var eventActivity = new AddActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunAdd(contextExecutionData.Variables, logger);
    }

    public Object Clone()
    {
        // Shallow copy, so the copy shares its string properties with the original.
        var i = (Add)MemberwiseClone();
        return i;
    }
    public string EventName { get; set; } = "ListAdd";
    public string Description { get; set; } = "Add";
}
