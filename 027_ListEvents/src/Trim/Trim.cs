/*
 * Exposes list trimming as event ListTrim; Execute builds a TrimActivity per call and returns
 * RunTrim's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Trim
{
    public class Trim : IEvent
    {
        public string EventName { get; set; } = "ListTrim";

        public string Description { get; set; } = "Trim";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new TrimActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunTrim(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone shares the two string properties, which needs no deep copy because
            // strings are immutable.
            var clonedEvent = (Trim)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
