/*
 * Exposes the text-equality check as an event. Execute builds an EqualsActivity from the incoming
 * activity and the context's variables and returns its result without awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using Exceptions.generic;
using Localization = Translator.Localization;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace TextManipulationEvents.Equals
{
    public class Equals : IEvent
    {
        public string EventName { get; set; } = "Equals";
        public string Description { get; set; } = "Equals Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {

            // Parsing errors from this constructor are not caught by RunEquals, so they fault the
            // returned task.
            var eventActivity = new EqualsActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunEquals(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var myClone = (Equals)this.MemberwiseClone();

            return myClone;
        }
    }
}
