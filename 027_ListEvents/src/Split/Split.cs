/*
 * Exposes string splitting as event ListSplit; Execute creates a SplitActivity per call and
 * returns RunSplit's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Split
{
    public class Split : IEvent
    {
        public string EventName { get; set; } = "ListSplit";

        public string Description { get; set; } = "Split";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new SplitActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSplit(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // The clone is shallow; with only two strings as state, the copies stay independent
            // once either is reassigned.
            var clonedEvent = (Split)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
