/*
 * Registers the "GetFiles" event; Execute builds a GetFilesActivity from the activity and the
 * run's variables and returns RunGetFilesMethod's result.
 */
using DataModels;
using Logger;
using System.Threading;
using System.Threading.Tasks;
using DataModels.Interfaces;
using DataModels.ExecutionContext.V1;

namespace FilesEvents.Files.GetFiles
{
    public class GetFiles : IEvent
    {
        
        public string EventName { get; set; } = "GetFiles";
        public string Description { get; set; } = "GetFiles Event";

          
        /// <summary>
        /// There is no await, so the listing runs synchronously and the returned task is already
        /// complete; the cancellation token is not used.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            GetFilesActivity eventActivity = new GetFilesActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunGetFilesMethod(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (GetFiles)MemberwiseClone();
        }
    }
}
