/*
 * Launches an application. Execute builds an ExecuteAppActivity from the activity and the context
 * variables, then awaits RunExecuteApp, passing the project path on for GetProjectFilePath. Clone
 * returns a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System;
using System.Threading.Tasks;

namespace ExecuteAppEvents.ExecuteApp;

public class ExecuteApp : IEvent
{
    public string EventName { get; set; } = "ExecuteApp";
    public string Description { get; set; } = "Evento de ejecución de aplicación";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
    {
        ExecuteAppActivity eventActivity = new(activity, contextExecutionData.Variables);
        return await eventActivity.RunExecuteApp(contextExecutionData.Variables, logger, contextExecutionData.ProjectPath);
    }

    public object Clone()
    {
        ExecuteApp executeApp = (ExecuteApp)MemberwiseClone();
        return executeApp;
    }
}
