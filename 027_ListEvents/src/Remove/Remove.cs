/*
 * Registers the list remove step under the key ListRemove; Execute wraps the running activity in a
 * RemoveActivity built with the context's variables and returns what RunRemove reports.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Remove
{
    public class Remove : IEvent
    {
        public string EventName { get; set; } = "ListRemove";

        public string Description { get; set; } = "Remove";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RemoveActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunRemove(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // A shallow copy is enough here, as the only state is two strings.
            var clonedEvent = (Remove)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
