/*
 * Exposes list reversal as event ListReverse; Execute builds a fresh ReverseActivity on each call
 * and runs it.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Reverse
{
    public class Reverse : IEvent
    {
        public string EventName { get; set; } = "ListReverse";

        public string Description { get; set; } = "Reverse";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ReverseActivity(activity, contextExecutionData.Variables);

            // The context's own variable list is passed both times, so the reversed list is the
            // one later steps read.
            return eventActivity.RunReverse(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Reverse)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
