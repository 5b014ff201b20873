/*
 * Declares the "NumberOfMatchesInText" event, which counts occurrences of a text in a project
 * file. Execute builds a NumberOfMatchesInTextActivity and forwards the context's variables and
 * project path to it.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace FilesEvents.Files.TextFiles.NumberOfMatchesInText
{
    public class NumberOfMatchesInText : IEvent
    {
        #region Attributes 
        public string EventName { get; set; } = "NumberOfMatchesInText";

        public string Description { get; set; } = "Number of Matches in text of a file Event";

        #endregion

        #region Public methods


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new NumberOfMatchesInTextActivity(activity, contextExecutionData.Variables);

            // The same variable list goes to the constructor and to RunSearchMatches, so the count
            // lands in the list the execution context holds and later activities can read it.
            return eventActivity.RunSearchMatches(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }

        #endregion

        #region Clone

        public object Clone()
        {
            var clonedNumberOfMatchesInText = (NumberOfMatchesInText)this.MemberwiseClone();

            return clonedNumberOfMatchesInText;
        }

        #endregion
    }
}
