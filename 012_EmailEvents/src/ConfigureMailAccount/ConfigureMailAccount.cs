/*
 * Adapts the generic event interface to mail-account setup. Execute wraps the incoming activity
 * and the context's shared variable list in a ConfigureMailAccountActivity and returns its result;
 * that activity writes the built MailAccount back into the same list.
 */
using System.Threading;
using System.Threading.Tasks;
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.ConfigureMailAccount
{
	public class ConfigureMailAccount : IEvent
	{
        public string EventName { get; set; } = "ConfigureMailAccount";
        public string Description { get; set; } = "ConfigureMailAccount event";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ConfigureMailAccountActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunCreateMailAccountEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy, which here holds only the two string properties.
        /// </summary>
        public object Clone()
        {
            var clonedParams = (ConfigureMailAccount)this.MemberwiseClone();
            return clonedParams;
        }
    }
}
