/*
 * Exposes the join-columns table operation as the event "DataTableJoinCols". Execute constructs a
 * JoinColsActivity from the incoming activity and context variables, then runs it on that list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace ColEvents.JoinCols
{
    public class JoinCols : IEvent
    {
        public string EventName { get; set; } = "DataTableJoinCols";
        public string Description { get; set; } = "DataTableJoinCols Event";

        /// <summary>
        /// There is no await, so the join completes synchronously and the returned task is already
        /// done.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            JoinColsActivity eventActivity = new JoinColsActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunJoinColsEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; only the two independent string properties are
        /// copied.
        /// </summary>
        public object Clone()
        {
            JoinCols eventObject = (JoinCols)this.MemberwiseClone();
            return eventObject;
        }
    }
}
