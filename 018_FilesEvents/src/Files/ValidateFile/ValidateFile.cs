/*
 * Declares the "ValidateFile" event, which checks whether a file exists. Execute builds a
 * ValidateFileActivity and passes only the context's variables to it.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.ValidateFile
{
    public class ValidateFile : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "ValidateFile";

        public string Description { get; set; } = "Validate file Event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ValidateFileActivity(activity, contextExecutionData.Variables);

            // Unlike the text-file events, no project path is passed, so the path in the
            // parameters is used as given.
            return eventActivity.RunValidateFiles(contextExecutionData.Variables, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedValidateFile = (ValidateFile)this.MemberwiseClone();

            return clonedValidateFile;
        }

        #endregion
    }
}
