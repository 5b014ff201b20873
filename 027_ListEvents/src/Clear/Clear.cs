/*
 * Registers the list-clearing step under the event name ListClear. Execute builds a ClearActivity
 * from the generic activity and the run's variables, runs it synchronously and returns its result.
 * Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Clear
{
    public class Clear : IEvent
    {
        public string EventName { get; set; } = "ListClear";

        public string Description { get; set; } = "Clear";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ClearActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunClear(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Clear)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
