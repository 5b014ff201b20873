/*
 * Registers the "RenameFile" event; Execute builds a RenameFileActivity from the activity and the
 * run's variables and returns RunRename's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.RenameFile
{
    public class RenameFile : IEvent
    {
       
        public string EventName { get; set; } = "RenameFile";
        public string Description { get; set; } = "RenameFiles Events";

          
        /// <summary>
        /// There is no await, so the rename completes before the task is returned; the logger and
        /// cancellation token go unused.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            RenameFileActivity eventActivity = new RenameFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunRename();
        }

        public object Clone()
        {
            var cloned = (RenameFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
