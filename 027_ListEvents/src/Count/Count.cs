/*
 * Registers the element-counting step under the event name ListCount. Execute builds a
 * CountActivity from the generic activity and the run's variables, then returns the result of
 * RunCount. Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Count
{
    public class Count : IEvent
    {
        public string EventName { get; set; } = "ListCount";

        public string Description { get; set; } = "Count";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new CountActivity(activity, contextExecutionData.Variables );

            return eventActivity.RunCount(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Count)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
