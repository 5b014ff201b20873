/*
 * Exposes the table-metadata query as the event "DataTableGetTableMetadata". Execute builds a
 * GetTableMetadataActivity from the incoming activity and context variables, then runs it against
 * that list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace TableEvents.GetTableMetadata
{
    public class GetTableMetadata : IEvent
    {
        public string EventName { get; set; } = "DataTableGetTableMetadata";
        public string Description { get; set; } = "DataTableGetTableMetadata Event";

        /// <summary>
        /// There is no await, so the metadata is read synchronously and the task returned is
        /// already complete.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            GetTableMetadataActivity eventActivity = new GetTableMetadataActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunGetTableMetadataEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; the clone's name and description strings can be
        /// replaced without affecting the original.
        /// </summary>
        public object Clone()
        {
            GetTableMetadata eventObject = (GetTableMetadata)this.MemberwiseClone();
            return eventObject;
        }
    }
}
