/*
 * Exposes the ends-with check as an event. Execute builds an EndsWithActivity from the incoming
 * activity and the context's variables and returns its result without awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using Exceptions.generic;
using Extensions;
using Localization = Translator.Localization;
using Logger;

namespace TextManipulationEvents.EndsWith
{
    public class EndsWith : IEvent
    {
        public string EventName { get; set; } = "EndsWith";
        public string Description { get; set; } = "Ends With Event";


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {

            var eventActivity = new EndsWithActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunEndsWith(contextExecutionData.Variables, logger);

        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy; both properties are strings, so the clone shares
        /// only immutable values.
        /// </summary>
        public object Clone()
        {
            var myClone = (EndsWith)this.MemberwiseClone();

            return myClone;
        }
    }
}
