/*
 * Registers the list-joining step under the event name ListConcat. Execute builds a ConcatActivity
 * from the generic activity and the run's variables, then returns the result of RunConcat without
 * awaiting anything. Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Concat
{
    public class Concat : IEvent
    {
        public string EventName { get; set; } = "ListConcat";

        public string Description { get; set; } = "Concat";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ConcatActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunConcat(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Concat)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
