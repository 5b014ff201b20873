/*
 * Wraps list insertion as an IEvent: Execute builds an InsertAtActivity from the incoming activity
 * and the context's variables, runs the insert on that same list, and returns the activity's
 * result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.InsertAt
{
    public class InsertAt : IEvent
    {
        public string EventName { get; set; } = "ListInsertAt";
        public string Description { get; set; } = "InsertAt";

        /// <summary>
        /// A new activity is built on every call, so parsed parameters never carry over between
        /// executions.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new InsertAtActivity(activity, contextExecutionData.Variables);

            var result = eventActivity.RunInsertAt(contextExecutionData.Variables, logger);
            
            return result;
        }
        public object Clone()
        {
            return (InsertAt)MemberwiseClone();
        }
    }
}
