/*
 * Runs the RenameFolder event: Execute builds a RenameFolderActivity and returns RunRename's
 * result; Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.RenameFolder
{
    public class RenameFolder : IEvent
    {
        public string EventName { get; set; } = "RenameFolder";
        public string Description { get; set; } = "Rename folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RenameFolderActivity(activity, contextExecutionData.Variables);

            // Parsing happens in the activity's constructor, before RunRename's try, so its
            // failures fault the task returned by this async method.
            return eventActivity.RunRename();
        }

        public object Clone()
        {
            return (RenameFolder)MemberwiseClone();
        }
    }
}
