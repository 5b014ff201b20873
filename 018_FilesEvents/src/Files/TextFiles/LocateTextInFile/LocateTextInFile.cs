/*
 * Declares the "LocateTextInFile" event for the engine. Execute wraps the incoming activity and
 * the context's variable list in a LocateTextInFileActivity, then returns whatever RunLocate gives
 * for the context's project path. Clone hands out a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.LocateTextInFile
{
    public class LocateTextInFile : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "LocateTextInFile";

        public string Description { get; set; } = "Locate text in file Event";

        #endregion

        #region Public methods


        /// <summary>
        /// Nothing is awaited, so the work runs synchronously and the returned task is already
        /// complete when Execute returns.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new LocateTextInFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunLocate(contextExecutionData.ProjectPath, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedLocateTextInFile = (LocateTextInFile)this.MemberwiseClone();

            return clonedLocateTextInFile;
        }

        #endregion
    }
}
