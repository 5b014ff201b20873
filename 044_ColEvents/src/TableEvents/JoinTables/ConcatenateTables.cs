/*
 * Exposes the two-table join as the event "DataTableJoinTables", carried by the class
 * ConcatenateTables. Execute builds a JoinTablesActivity from the incoming activity and context
 * variables, and calls its JoinTablesEvent on the same list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace TableEvents.JoinTables
{
    public class ConcatenateTables : IEvent
    {
        public string EventName { get; set; } = "DataTableJoinTables";
        public string Description { get; set; } = "JoinTables Event";

        /// <summary>
        /// There is no await, so the join runs synchronously and the task is already finished when
        /// returned.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            JoinTablesActivity eventActivity = new JoinTablesActivity(activity, contextExecutionData.Variables);
            return eventActivity.JoinTablesEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy holding only the two string properties.
        /// </summary>
        public object Clone()
        {
            ConcatenateTables eventObject = (ConcatenateTables)this.MemberwiseClone();
            return eventObject;
        }
    }
}
