/*
 * Registers the ExtractFromMail event. Execute builds an ExtractFromMailActivity from the incoming
 * activity and the context's variables, then returns its ActivityResult directly. Nothing is
 * awaited, so the extraction runs synchronously on the caller's thread.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;
using System.Threading;

namespace EmailEvents.ExtractFromMail
{
    public class EmailEvents : IEvent
    {
        public string EventName { get; set; } = "ExtractFromMail";
        public string Description { get; set; } = "Extrae partes de un correo";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ExtractFromMailActivity eventActivity = new ExtractFromMailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunExtractFromMail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone is enough because the only state is the two immutable string
            // properties.
            EmailEvents clone = (EmailEvents)MemberwiseClone();

            return clone;
        }
    }
}
