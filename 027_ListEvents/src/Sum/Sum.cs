/*
 * Exposes list summing as event ListSum; Execute builds a SumActivity from the activity and the
 * context's variables and returns RunSum's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Sum
{
    public class Sum : IEvent
    {
        public string EventName { get; set; } = "ListSum";

        public string Description { get; set; } = "Sum";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // The activity is rebuilt on each call, so no parsed settings carry over between runs.
            var eventActivity = new SumActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSum(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Sum)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
