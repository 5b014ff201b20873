/*
 * Registers the element-read step under the event name ListGet. Execute builds a GetActivity from
 * the generic activity and the run's variables, then returns the result of RunGet. Clone returns a
 * shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Get
{
    public class Get : IEvent
    {
        public string EventName { get; set; } = "ListGet";

        public string Description { get; set; } = "Get";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new GetActivity(activity, contextExecutionData.Variables );

            return eventActivity.RunGet(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Get)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
