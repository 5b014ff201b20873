/*
 * Declares the "CopyFolder" event, which copies a folder tree. Execute builds a CopyFolderActivity
 * and returns its RunCopy result, which uses only the activity's own parameters.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using Logger;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.CopyFolder
{
    class CopyFolder : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "CopyFolder";

        public string Description { get; set; } = "Copy folder event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new CopyFolderActivity(activity, contextExecutionData.Variables);

            // RunCopy takes no arguments; the variable list is used only when the activity is
            // constructed.
            return eventActivity.RunCopy();
        }


        public object Clone()
        {
            var clonedCopyFolder = (CopyFolder)this.MemberwiseClone();

            return clonedCopyFolder;
        }

        #endregion
    }
}
