/*
 * Exposes the add-column table operation as the event "DataTableAddCol". Execute builds an
 * AddColActivity from the incoming activity and the context's variable list, then runs it against
 * that same list.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using GlobalVariables;
using ExecutionContext = DataModels.ExecutionContext.V1.IExecutionContextData;
using System.Threading;
using System.Threading.Tasks;

namespace ColEvents.AddCol
{
    public class AddCol : IEvent
    {
        public string EventName { get; set; } = "DataTableAddCol";
        public string Description { get; set; } = "DataTableAddCol Event";

        /// <summary>
        /// There is no await here, so the activity runs to completion on the calling thread and the
        /// returned task is already finished.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            AddColActivity eventActivity = new AddColActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunAddColEvent(contextExecutionData.Variables, logger);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Both properties are strings, so changing EventName
        /// on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            AddCol eventObject = (AddCol)this.MemberwiseClone();
            return eventObject;
        }
    }
}
