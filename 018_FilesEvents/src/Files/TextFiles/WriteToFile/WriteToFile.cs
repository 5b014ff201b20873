/*
 * Declares the "WriteToFile" event. Execute builds a WriteToFileActivity from the activity and the
 * context's variables, then runs RunWrite with the project path so the configured text is written
 * to a file.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using GlobalVariables;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.WriteToFile
{
    public class WriteToFile : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "WriteToFile";

        public string Description { get; set; } = "Write to file Event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new WriteToFileActivity(activity, contextExecutionData.Variables);

            // The project path is passed on so the target file is located through the activity's
            // base-class path helper.
            return eventActivity.RunWrite(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedWriteFile = (WriteToFile)this.MemberwiseClone();

            return clonedWriteFile;
        }

        #endregion
    }
}
