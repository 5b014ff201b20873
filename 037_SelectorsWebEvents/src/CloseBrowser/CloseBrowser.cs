/*
 * Adapter that lets the event runtime close a browser. Execute builds a CloseBrowserActivity from
 * the generic activity and the context's variables, then returns its synchronous result; Clone
 * hands out a shallow member-wise copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;
using System.Threading;

namespace SelectorsWebEvents.CloseBrowser
{
    public class CloseBrowser : IEvent
    {
        public string EventName { get; set; } = "SelectorsWebEventsCloseBrowser";
        public string Description { get; set; } = "Selectors Web Events CloseBrowser";

        /// <summary>
        /// The activity is constructed first because its constructor parses the parameters that
        /// RunCloseBrowserEvent reads.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            CloseBrowserActivity eventActivity = new CloseBrowserActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunCloseBrowserEvent(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var eventClone = (CloseBrowser)this.MemberwiseClone();
            return eventClone;
        }
    }
}
