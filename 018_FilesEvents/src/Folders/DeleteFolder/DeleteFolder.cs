/*
 * Runs the DeleteFolder event: Execute builds a DeleteFolderActivity from the activity and the
 * context variables and returns its RunDelete result; Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.DeleteFolder
{
    public class DeleteFolder : IEvent
    {
        public string EventName { get; set; } = "DeleteFolder";
        public string Description { get; set; } = "Delete folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new DeleteFolderActivity(activity, contextExecutionData.Variables);

            // The activity's constructor runs outside RunDelete's try, so a parsing failure is not
            // turned into an error result; it faults the returned task instead.
            return eventActivity.RunDelete(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (DeleteFolder)MemberwiseClone();
        }
    }
}
