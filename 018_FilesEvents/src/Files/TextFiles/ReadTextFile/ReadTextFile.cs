/*
 * Declares the "ReadTextFile" event. Execute builds a ReadTextFileActivity from the activity and
 * the context's variables, then runs RunRead with those variables and the project path so the file
 * text ends up in a variable.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.ReadTextFile
{
    public class ReadTextFile : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "ReadTextFile";

        public string Description { get; set; } = "Read text file event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ReadTextFileActivity(activity, contextExecutionData.Variables);

            // RunRead returns an ActivityResult in every case, failures included, so this call has
            // no need of its own error handling.
            return eventActivity.RunRead(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedReadTextFile = (ReadTextFile)this.MemberwiseClone();

            return clonedReadTextFile;
        }

        #endregion
    }
}
