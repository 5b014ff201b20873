/*
 * Exposes the column-comparison table operation as the event "DataTableCompareCols". Execute
 * builds a CompareColsActivity from the incoming activity and the context's variables, and runs it
 * against the same list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace ColEvents.CompareCols
{
    public class CompareCols : IEvent
    {
        public string EventName { get; set; } = "DataTableCompareCols";
        public string Description { get; set; } = "DataTableCompareCols Event";

        /// <summary>
        /// There is no await, so the comparison finishes synchronously and the task returned is
        /// already complete.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            CompareColsActivity eventActivity = new CompareColsActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunCompareColsEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the two string properties, so the clone's name
        /// and description can change independently.
        /// </summary>
        public object Clone()
        {
            CompareCols eventObject = (CompareCols)this.MemberwiseClone();
            return eventObject;
        }
    }
}
