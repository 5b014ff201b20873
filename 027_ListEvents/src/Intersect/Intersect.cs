/*
 * Wraps list intersection as an IEvent: Execute builds an IntersectActivity from the incoming
 * activity and the context's variables, runs it with those variables, and returns the activity's
 * result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Intersect
{
    public class Intersect : IEvent
    {
        public string EventName { get; set; } = "ListIntersect";
        public string Description { get; set; } = "Intersect";

        /// <summary>
        /// Nothing is awaited, so the intersection runs synchronously and the task is already
        /// complete when returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new IntersectActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunIntersect(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (Intersect)MemberwiseClone();
        }
    }
}
