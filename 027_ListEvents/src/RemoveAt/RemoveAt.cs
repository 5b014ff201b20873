/*
 * Wraps removal by position as an IEvent: Execute builds a RemoveAtActivity from the incoming
 * activity and the context's variables, runs RunRemoveAt on those variables, and returns the
 * resulting ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.RemoveAt
{
    public class RemoveAt : IEvent
    {
        public string EventName { get; set; } = "ListRemoveAt";
        public string Description { get; set; } = "RemoveAt";

        /// <summary>
        /// Nothing is awaited, so the removal runs synchronously and the returned task is already
        /// complete.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RemoveAtActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunRemoveAt(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (RemoveAt)MemberwiseClone();
        }
    }
}
