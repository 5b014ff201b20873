/*
 * Registers the "LocateFile" event. Execute builds a LocateFileActivity from the activity and the
 * run's variables and returns RunLocate's result, which picks the next activity by whether any
 * file was found.
 */
using DataModels;
using Logger;
using System.Threading;
using System.Threading.Tasks;
using DataModels.Interfaces;
using DataModels.ExecutionContext.V1;

namespace FilesEvents.Files.LocateFile
{
    public class LocateFile : IEvent
    {
       
        public string EventName { get; set; } = "LocateFile";
        public string Description { get; set; } = "Locate file Event ";

          
        /// <summary>
        /// Runs synchronously despite being async; the cancellation token is not used.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            LocateFileActivity eventActivity = new LocateFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunLocate(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var cloned = (LocateFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
