/*
 * Exposes list lowercasing as event ListToLower; Execute creates a ToLowerActivity with the
 * context's variables and returns RunToLower's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.ToLower
{
    public class ToLower : IEvent
    {
        public string EventName { get; set; } = "ListToLower";

        public string Description { get; set; } = "ToLower";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ToLowerActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunToLower(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // A shallow copy is enough because the only state is two immutable strings, EventName
            // and Description.
            var clonedEvent = (ToLower)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
