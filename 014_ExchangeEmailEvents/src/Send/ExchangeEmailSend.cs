/*
 * Event entry point for sending mail through Exchange. Execute builds a fresh
 * ExchangeEmailSendActivity from the activity and the context's variables, then runs it with the
 * project path and logger.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ExchangeEmailEvents.Send
{
    public class ExchangeEmailSend : IEvent
    {
        public string EventName { get; set; } = "ExchangeEmailSend";
        public string Description { get; set; } = "Exchange Send Email Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeEmailSendActivity(activity, contextExecutionData.Variables);
            // The project path is passed so relative attachment paths can be resolved against the
            // project folder.
            return eventActivity.RunExchangeEmailSend(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }

        public object Clone()
        {
            // MemberwiseClone is a shallow copy; with only two string properties that covers all
            // state.
            ExchangeEmailSend cloned = (ExchangeEmailSend)MemberwiseClone();
            return cloned;
        }
    }
}
