/*
 * Brings to the front the window of an application held in a workflow variable. Each call to
 * Execute builds a fresh BringAppToFrontActivity from the generic activity and the context
 * variables, runs it synchronously and returns its result. Clone returns a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;

namespace ExecuteAppEvents.BringAppToFront;

public class BringAppToFront : IEvent
{
    public string EventName { get; set; } = "BringAppToFront";
    public string Description { get; set; } = "Evento de traer una aplicación al frente";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
    {
        BringAppToFrontActivity eventActivity = new(activity, contextExecutionData.Variables);
        return eventActivity.RunBringAppToFront(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        BringAppToFront bringAppToFront = (BringAppToFront)MemberwiseClone();
        return bringAppToFront;
    }
}
