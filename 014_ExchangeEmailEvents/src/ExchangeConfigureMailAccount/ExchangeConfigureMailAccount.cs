/*
 * Exposes an event named ExchangeConfigureMailAccount; Execute wraps the given activity and the
 * context's variables in an ExchangeConfigureMailAccountActivity and returns the result of its
 * RunCreateExchangeMailAccountEvent.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ExchangeEmailEvents.ExchangeConfigureMailAccount
{
    public class ExchangeConfigureMailAccount : IEvent
    {
        public string EventName { get; set; } = "ExchangeConfigureMailAccount";

        public string Description { get; set; } = "ConfigureMailAccount Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ExchangeConfigureMailAccountActivity eventActivity = new ExchangeConfigureMailAccountActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunCreateExchangeMailAccountEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the EventName and Description
        /// strings, the only state this class holds.
        /// </summary>
        public object Clone()
        {
            ExchangeConfigureMailAccount cloned = (ExchangeConfigureMailAccount)MemberwiseClone();
            return cloned;
        }
    }
}
