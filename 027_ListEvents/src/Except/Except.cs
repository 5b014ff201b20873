/*
 * Registers the list-difference step under the event name ListExcept. Execute builds an
 * ExceptActivity from the generic activity and the run's variables, then returns the result of
 * RunExcept. Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Except
{
    public class Except : IEvent
    {
        public string EventName { get; set; } = "ListExcept";

        public string Description { get; set; } = "Except";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExceptActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunExcept(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Except)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
