/*
 * Exposes an event named ExchangeExtractFromMail; Execute builds an
 * ExchangeExtractFromMailActivity from the activity and the context's variables, then passes that
 * same variable list to the run, which adds its outputs to it.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ExchangeEmailEvents.ExchangeExtractFromMail
{
    public class ExchangeExtractFromMail : IEvent
    {
        public string EventName { get; set; } = "ExchangeExtractFromMail";

        public string Description { get; set; } = "Extrae partes de un correo Exchange";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ExchangeExtractFromMailActivity eventActivity = new ExchangeExtractFromMailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunExchangeExtractFromMail(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// Shallow copy via MemberwiseClone; both string properties are shared with the original.
        /// </summary>
        public object Clone()
        {
            ExchangeExtractFromMail cloned = (ExchangeExtractFromMail)MemberwiseClone();
            return cloned;
        }
    }
}
