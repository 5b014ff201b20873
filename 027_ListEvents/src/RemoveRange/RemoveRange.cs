/*
 * Wraps range removal as an IEvent: Execute builds a RemoveRangeActivity from the incoming
 * activity and the context's variables, runs RunRemoveRange on those same variables, and returns
 * the activity's ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.RemoveRange
{
    public class RemoveRange : IEvent
    {
        public string EventName { get; set; } = "ListRemoveRange";
        public string Description { get; set; } = "RemoveRange";

        /// <summary>
        /// Nothing is awaited, so the removal runs synchronously and the task is already complete
        /// when returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RemoveRangeActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunRemoveRange(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (RemoveRange)MemberwiseClone();
        }
    }
}
