/*
 * Registers the "DownloadFile" event. Execute builds a DownloadFileActivity from the incoming
 * activity and the run's variables, then returns whatever RunSaveFiles produces, so all
 * downloading, error wrapping and branching happen in that class.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.DownloadFile
{
    public class DownloadFile : IEvent
    {
       
        public string EventName { get; set; } = "DownloadFile";
        public string Description { get; set; } = "Download file Events";

          
        /// <summary>
        /// There is no await here, so the download runs to completion on the calling thread and the
        /// returned task is already finished; the cancellation token is not passed on.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DownloadFileActivity eventActivity = new DownloadFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSaveFiles(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var cloned = (DownloadFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
