/*
 * Registers the "CleanFile" event. Execute builds a CleanFileActivity from the activity and the
 * run's variables and returns RunClean's result, passing along the project path used to resolve
 * the file.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.CleanFile
{
    public class CleanFile : IEvent
    {
        
        public string EventName { get; set; } = "CleanFile";
        public string Description { get; set; } = "Clean file Event";

          
        /// <summary>
        /// There is no await, so the file is emptied before the task is returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            CleanFileActivity eventActivity = new CleanFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunClean(contextExecutionData.ProjectPath, logger);
        }

        public object Clone()
        {
            var cloned = (CleanFile)this.MemberwiseClone();

            return cloned;
        }
    }
}
