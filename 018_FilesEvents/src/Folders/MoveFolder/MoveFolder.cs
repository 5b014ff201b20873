/*
 * Runs the MoveFolder event: Execute builds a MoveFolderActivity and returns RunMove's result;
 * Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.MoveFolder
{
    public class MoveFolder : IEvent
    {
        public string EventName { get; set; } = "MoveFolder";
        public string Description { get; set; } = "Move folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new MoveFolderActivity(activity, contextExecutionData.Variables);

            // The context variables are only needed to build the activity; RunMove takes no
            // arguments.
            return eventActivity.RunMove();
        }

        public object Clone()
        {
            return (MoveFolder)MemberwiseClone();
        }
    }
}
