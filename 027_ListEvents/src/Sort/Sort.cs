/*
 * Exposes list sorting as event ListSort; Execute builds a SortActivity from the running activity
 * and the context's variables and returns RunSort's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Sort
{
    public class Sort : IEvent
    {
        public string EventName { get; set; } = "ListSort";

        public string Description { get; set; } = "Sort";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // A new activity is built on every call, so its settings are parsed afresh against the
            // current variables.
            var eventActivity = new SortActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSort(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Sort)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
