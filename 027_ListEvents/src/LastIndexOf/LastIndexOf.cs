/*
 * Wraps the last-index lookup as an IEvent: Execute builds a LastIndexOfActivity from the incoming
 * activity and the context's variables, runs its LastIndexOf method on those variables, and
 * returns the ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.LastIndexOf
{
    public class LastIndexOf : IEvent
    {
        public string EventName { get; set; } = "ListLastIndexOf";
        public string Description { get; set; } = "LastIndexOf";

        /// <summary>
        /// Nothing is awaited, so the lookup runs synchronously and the task is already complete
        /// when returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new LastIndexOfActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.LastIndexOf(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (LastIndexOf)MemberwiseClone();
        }
    }
}
