/*
 * Exposes the text-contains check as an event. Execute builds a ContainsActivity from the incoming
 * activity and the context's variables, then returns that activity's result without awaiting
 * anything.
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

namespace TextManipulationEvents.Contains
{
    public class Contains : IEvent
    {
        public string EventName { get; set; } = "Contains";
        public string Description { get; set; } = "Contains Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {

            // Parsing happens in this constructor, outside the activity's try block, so its
            // exceptions fault the returned task.
            var eventActivity = new ContainsActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunContains(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var myClone = (Contains)this.MemberwiseClone();

            return myClone;
        }
    }
}
