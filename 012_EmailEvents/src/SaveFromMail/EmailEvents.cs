/*
 * Registers the "SaveFromMail" event. Execute wraps the incoming activity in a
 * SaveFromMailActivity with the context's variables and returns the result of RunSaveFromMail;
 * Clone returns a shallow MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.SaveFromMail
{
    public class EmailEvents : IEvent
    {
        public string EventName { get; set; } = "SaveFromMail";
        public string Description { get; set; } = "Evento de recuperación de adjuntos y eml de correos";

        /// <summary>
        /// Nothing is awaited, so this runs synchronously and the cancellation token is not passed
        /// on.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
            ILogger logger, CancellationToken cancellationToken)
        {

            SaveFromMailActivity eventActivity = new SaveFromMailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunSaveFromMail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var emailRecord = (EmailEvents)this.MemberwiseClone();
            return emailRecord;
        }
    }
}
