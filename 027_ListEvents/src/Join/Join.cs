/*
 * Wraps list joining as an IEvent: Execute builds a JoinActivity from the incoming activity and
 * the context's variables, runs RunJoin on those variables, and returns its ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Join
{
    public class Join : IEvent
    {
        public string EventName { get; set; } = "ListJoin";
        public string Description { get; set; } = "Join";

        /// <summary>
        /// Nothing is awaited, so the join runs synchronously and the returned task is already
        /// complete.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new JoinActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunJoin(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (Join)MemberwiseClone();
        }
    }
}
