/*
 * Adapts the generic event interface to mail-data extraction. Execute wraps the incoming activity
 * and the context's shared variable list in an ExtractDataFromMailActivity and returns its result;
 * the run catches its own errors. Clone makes a shallow copy.
 */
using System.Threading;
using System.Threading.Tasks;
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.ExtractDataFromMail
{
	public class ExtractDataFromMail : IEvent
	{
        public string EventName { get; set; } = "ExtractDataFromMail";
        public string Description { get; set; } = "Extract data from mail";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExtractDataFromMailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunExtractDataFromMail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedParams = (ExtractDataFromMail)this.MemberwiseClone();
            return clonedParams;
        }
    }
}
