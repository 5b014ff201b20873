/*
 * Registers the "ConcatenateInFile" event. Execute builds a ConcatenateInFileActivity from the
 * activity and the run's variables and returns RunWrite's result, passing along the project path
 * used to resolve the file.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.ConcatenateInFile
{
    public class ConcatenateInFile : IEvent
       
    {
        public string EventName { get; set; } = "ConcatenateInFile";
        public string Description { get; set; } = "Concatenate text in file Event";

          
        /// <summary>
        /// There is no await, so the write finishes before the task is returned; the cancellation
        /// token is not used.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ConcatenateInFileActivity eventActivity = new ConcatenateInFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunWrite(contextExecutionData.ProjectPath, logger);
        }

        public object Clone()
        {
            var cloned = (ConcatenateInFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
