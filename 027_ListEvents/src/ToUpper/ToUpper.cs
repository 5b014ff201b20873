/*
 * Exposes list uppercasing as event ListToUpper: each Execute call builds a fresh ToUpperActivity
 * from the running activity and the context's variables and returns RunToUpper's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.ToUpper
{
    public class ToUpper : IEvent
    {
        public string EventName { get; set; } = "ListToUpper";

        public string Description { get; set; } = "ToUpper";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ToUpperActivity(activity, contextExecutionData.Variables);

            // Both the constructor and the run get the context's own variable list.
            return eventActivity.RunToUpper(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (ToUpper)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
