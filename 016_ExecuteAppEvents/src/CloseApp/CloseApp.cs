/*
 * Closes an application held in a workflow variable. Each call to Execute creates a
 * CloseAppActivity from the activity and the context variables and returns its result directly.
 * Clone returns a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;
using Translator;

namespace ExecuteAppEvents.CloseApp;

public class CloseApp : IEvent
{
    public string EventName { get; set; } = "CloseApp";
    public string Description { get; set; } = "Evento de cierre de aplicación";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
    {
        CloseAppActivity eventActivity = new(activity, contextExecutionData.Variables);
        return eventActivity.RunCloseApp(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        CloseApp closeApp = (CloseApp)MemberwiseClone();
        return closeApp;
    }
}
