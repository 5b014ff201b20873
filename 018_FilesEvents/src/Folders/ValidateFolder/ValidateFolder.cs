/*
 * Runs the ValidateFolder event: Execute builds a ValidateFolderActivity and returns the result of
 * RunValidateFolders; Clone gives a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Folders.ValidateFolder
{
    public class ValidateFolder : IEvent
    {
        public string EventName { get; set; } = "ValidateFolder";
        public string Description { get; set; } = "Validate folder Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ValidateFolderActivity(activity, contextExecutionData.Variables);

            // Because Execute is async, a constructor failure surfaces through the returned task
            // rather than as an error result.
            return eventActivity.RunValidateFolders(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            return (ValidateFolder)MemberwiseClone();
        }
    }
}
