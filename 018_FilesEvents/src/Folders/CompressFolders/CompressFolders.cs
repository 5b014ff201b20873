/*
 * Declares the "CompressFolders" event. Execute builds a CompressFoldersActivity from the activity
 * and the context's variables, then returns the result of RunCompress.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using GlobalVariables;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.CompressFolders
{
    public class CompressFolders : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "CompressFolders";

        public string Description { get; set; } = "Eventos ficheros";
        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken) 
        {
            var eventActivity = new CompressFoldersActivity(activity, contextExecutionData.Variables);

            // Only the variables are passed on; the source and destination come from the
            // activity's own parameters.
            return eventActivity.RunCompress(contextExecutionData.Variables, logger);
        }


        #endregion

        #region Clone

        public object Clone()
        {
            var clonedCompressFolders = (CompressFolders)this.MemberwiseClone();

            return clonedCompressFolders;
        }

        #endregion
    }
}
