/*
 * Runs the LocateFolder event: Execute builds a LocateFolderActivity from the activity and context
 * variables and returns its RunLocate result; Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.LocateFolder
{
    public class LocateFolder : IEvent
    {
        public string EventName { get; set; } = "LocateFolder";
        public string Description { get; set; } = "Locate folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new LocateFolderActivity(activity, contextExecutionData.Variables);

            // Because Execute is async, a failure in the activity's constructor faults the
            // returned task instead of becoming an error result.
            return eventActivity.RunLocate(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (LocateFolder)MemberwiseClone();
        }
    }
}
