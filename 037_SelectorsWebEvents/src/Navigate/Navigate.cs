/*
 * Event entry point for single browser-level navigation actions. Execute builds a
 * NavigateActivity, whose constructor parses the parameters, then awaits RunNavigate with the
 * context's variables and cancellation token; Clone returns a shallow member-wise copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;
using System.Threading;

namespace SelectorsWebEvents.Navigate
{
    public class Navigate : IEvent
    {
        public string EventName { get; set; } = "SelectorsWebEventsNavigateActivity";
        public string Description { get; set; } = "Selectors Web Events NavigateActivity";

        public object Clone()
        {
            var eventClone = (Navigate)this.MemberwiseClone();
            return eventClone;
        }
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            NavigateActivity eventActivity = new NavigateActivity(activity, contextExecutionData.Variables);
            // Unlike the open and close events, this one forwards the token; within the navigate
            // flow it reaches only the CloseAlert action.
            return await eventActivity.RunNavigate(contextExecutionData.Variables, cancellationToken);
        }
    }
}
