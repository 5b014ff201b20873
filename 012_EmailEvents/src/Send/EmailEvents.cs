/*
 * Exposes the email "Send" event to the workflow engine. Execute wraps the incoming activity and
 * the context's variables in a SendActivity and returns the result of its RunSend call, which runs
 * synchronously.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.Send
{
    public class EmailEvents : IEvent
    {
        public string EventName { get; set; } = "Send";

        public string Description { get; set; } = "Evento de envio email";

        public async Task<ActivityResult> Execute(DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new SendActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSend(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone starts with the same EventName and
        /// Description strings.
        /// </summary>
        public object Clone()
        {
            EmailEvents clonedEvent = (EmailEvents)this.MemberwiseClone();
            return clonedEvent;
        }
    }
}
