/*
 * Registers the "MoveFile" event. Execute builds a MoveFileActivity from the activity and the
 * run's variables and returns RunMove's result, without using the logger or the cancellation
 * token.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.MoveFile
{
    public class MoveFile : IEvent
    {
       
        public string EventName { get; set; } = "MoveFile";
        public string Description { get; set; } = "Move file Events ";

         
        /// <summary>
        /// There is no await, so the move completes before the task is returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            MoveFileActivity eventActivity = new MoveFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunMove();
        }

        public object Clone()
        {
            var cloned = (MoveFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
