/*
 * Runs the CreateFolder event by wrapping the incoming activity and the context variables in a
 * CreateFolderActivity and returning whatever its RunCreateFiles yields; Clone gives a shallow
 * copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.CreateFolder
{
    public class CreateFolder : IEvent
    {
        public string EventName { get; set; } = "CreateFolder";
        public string Description { get; set; } = "Create folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new CreateFolderActivity(activity, contextExecutionData.Variables);

            // Execute catches nothing itself, and because it is async, an exception from building
            // or running the activity surfaces through the returned task.
            return eventActivity.RunCreateFiles(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (CreateFolder)MemberwiseClone();
        }
    }
}
