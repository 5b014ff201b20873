/*
 * Exposes the move-column table operation as the event "DataTableMoveCol". Execute builds a
 * MoveColActivity from the incoming activity and the context's variables, then runs it on the same
 * list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace ColEvents.MoveCol
{
    public class MoveCol : IEvent
    {
        public string EventName { get; set; } = "DataTableMoveCol";
        public string Description { get; set; } = "DataTableMoveCol Event";

        /// <summary>
        /// There is no await, so the move runs synchronously and the task is already complete on
        /// return.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            MoveColActivity eventActivity = new MoveColActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunMoveColEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the two string properties, leaving the original
        /// untouched when the clone changes.
        /// </summary>
        public object Clone()
        {
            MoveCol eventObject = (MoveCol)this.MemberwiseClone();
            return eventObject;
        }
    }
}
