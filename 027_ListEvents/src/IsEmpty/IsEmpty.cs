/*
 * Wraps the emptiness test as an IEvent: Execute builds an IsEmptyActivity from the incoming
 * activity and the context's variables, runs RunEmpty on those variables, and returns the
 * resulting ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.IsEmpty
{
    public class IsEmpty : IEvent
    {
        public string EventName { get; set; } = "ListIsEmpty";
        public string Description { get; set; } = "IsEmpty";

        /// <summary>
        /// Nothing is awaited, so the check completes synchronously before the task is returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new IsEmptyActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunEmpty(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (IsEmpty)MemberwiseClone();
        }
    }
}
