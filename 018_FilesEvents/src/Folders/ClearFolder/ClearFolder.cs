/*
 * Declares the "ClearFolder" event, which empties a folder without removing it. Execute builds a
 * ClearFolderActivity and runs its RunDelete with the context's variables.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using FilesEvents.Folders.DeleteFolder;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.ClearFolder
{
    public class ClearFolder : IEvent
    {
        #region Attributes 

        public string EventName { get; set; } = "ClearFolder";

        public string Description { get; set; } = "Clear folder Event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ClearFolderActivity(activity, contextExecutionData.Variables);

            // No project path is passed, so the folder path is used exactly as the parameters give
            // it.
            return eventActivity.RunDelete(contextExecutionData.Variables, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedClearFolder = (ClearFolder)this.MemberwiseClone();

            return clonedClearFolder;
        }

        #endregion
    }
}
