/*
 * Registers the membership test under the event name ListContains. Execute builds a
 * ContainsActivity from the generic activity and the run's variables, then returns the result of
 * RunContains without awaiting anything. Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Contains
{
    public class Contains : IEvent
    {
        public string EventName { get; set; } = "ListContains";

        public string Description { get; set; } = "Contains";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ContainsActivity(activity, contextExecutionData.Variables );

            return eventActivity.RunContains(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Contains)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
