/*
 * Wraps the list index-of operation as an IEvent: Execute builds an IndexOfActivity from the
 * incoming activity and the context's variables, runs it on those same variables, and returns its
 * ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.IndexOf
{
    public class IndexOf : IEvent
    {
        public string EventName { get; set; } = "ListIndexOf";
        public string Description { get; set; } = "IndexOf";

        /// <summary>
        /// Nothing is awaited, so the work runs synchronously and the returned task is already
        /// complete.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new IndexOfActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunIndexOf(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (IndexOf)MemberwiseClone();
        }
    }
}
