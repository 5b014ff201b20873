/*
 * Minimizes the window of an application held in a variable. Each call to Execute builds a fresh
 * MinimizeAppActivity from the activity and the context variables and returns RunMinimizeApp's
 * result. Clone returns a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;

namespace ExecuteAppEvents.MinimizeApp;

public class MinimizeApp : IEvent
{
    public string EventName { get; set; } = "MinimizeApp";
    public string Description { get; set; } = "Evento de minimizar aplicación";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
    {
        MinimizeAppActivity eventActivity = new(activity, contextExecutionData.Variables);
        return eventActivity.RunMinimizeApp(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        MinimizeApp minimizeApp = (MinimizeApp)MemberwiseClone();
        return minimizeApp;
    }
}
