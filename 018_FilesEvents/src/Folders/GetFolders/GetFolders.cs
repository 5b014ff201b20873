/*
 * Runs the GetFolders event: Execute builds a GetFoldersActivity from the activity and context
 * variables and returns the result of RunGetFoldersMethod; Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.GetFolders
{
    public class GetFolders : IEvent
    {
        public string EventName { get; set; } = "GetFolders";
        public string Description { get; set; } = "GetFolders Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new GetFoldersActivity(activity, contextExecutionData.Variables);

            // The context's variables list is passed again here, so the folder list is written
            // into the same list the run uses.
            return eventActivity.RunGetFoldersMethod(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (GetFolders)MemberwiseClone();
        }
    }
}
