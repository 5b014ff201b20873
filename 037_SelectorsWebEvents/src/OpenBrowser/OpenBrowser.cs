/*
 * Event entry point that opens a browser. Execute builds an OpenBrowserActivity from the generic
 * activity and the context's variables, then returns RunOpenBrowserEvent's synchronous result;
 * Clone returns a shallow member-wise copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace SelectorsWebEvents.OpenBrowser
{
    public class OpenBrowser : IEvent
    {
        public string EventName { get; set; } = "SelectorsWebEventsOpenBrowser";
        public string Description { get; set; } = "Selectors Web Events OpenBrowser";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            OpenBrowserActivity eventActivity = new OpenBrowserActivity(activity, contextExecutionData.Variables);

            // The same Variables list is handed to the run step, which stores the new browser in
            // it.
            return eventActivity.RunOpenBrowserEvent(contextExecutionData.Variables, logger);
        }
        public object Clone()
        {
            var eventClone = (OpenBrowser)this.MemberwiseClone();
            return eventClone;
        }
    }
}
