/*
 * Exposes the delete-column table operation as the event "DataTableDeleteCol". Execute builds a
 * DeleteColActivity from the incoming activity and the context's variables, and runs it against
 * that list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace ColEvents.DeleteCol
{
    public class DeleteCol : IEvent
    {
        public string EventName { get; set; } = "DataTableDeleteCol";
        public string Description { get; set; } = "DataTableDeleteCol Event";

        /// <summary>
        /// There is no await, so removal happens synchronously and the returned task is already
        /// complete when the caller sees it.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DeleteColActivity eventActivity = new DeleteColActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDeleteColEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; its two string properties are independent of the
        /// original's.
        /// </summary>
        public object Clone()
        {
            DeleteCol eventObject = (DeleteCol)this.MemberwiseClone();
            return eventObject;
        }
    }
}
