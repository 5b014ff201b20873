/*
 * Runs web selector actions as an engine event. Execute builds a SelectorsWebActivity from the
 * incoming activity and the context's variable list, then awaits its RunSelectorsWeb with those
 * same variables and the caller's cancellation token.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Engine;
using Exceptions.generic;
using Extensions;
using Logger;
using System;
using System.Threading;
using System.Threading.Tasks;
using Translator;

namespace SelectorsWebEvents
{
    public class SelectorsWeb : IEvent
    {
        public string EventName { get; set; } = "SelectorsWeb";

        public string Description { get; set; } = "SelectorsWeb Events";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            SelectorsWebActivity eventActivity = new SelectorsWebActivity(activity, contextExecutionData.Variables);
            return await eventActivity.RunSelectorsWeb(contextExecutionData.Variables, cancellationToken);
        }

        public object Clone()
        {
            // A shallow copy is enough here, because the only state is the two string properties.
            SelectorsWeb eventClone = (SelectorsWeb)this.MemberwiseClone();
            return eventClone;
        }
    }

}
