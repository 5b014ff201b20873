/*
 * Registers the "SendEmail" event. Execute builds a SendEmailActivity and runs it with the
 * context's variables and its ProjectPath, the base folder for ".\" attachment paths; Clone
 * returns a shallow MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.SendEmail
{
    public class SendEmail : IEvent
    {
        public string EventName { get; set; } = "SendEmail";
        public string Description { get; set; } = "SendEmail event";

        /// <summary>
        /// Nothing is awaited, so this runs synchronously and the cancellation token is not passed
        /// on.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
            ILogger logger, CancellationToken cancellationToken)
        {
            SendEmailActivity eventActivity = new SendEmailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunSendEmail(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }

        public object Clone()
        {
            var sendEmail = (SendEmail)this.MemberwiseClone();
            return sendEmail;
        }
    }
}
