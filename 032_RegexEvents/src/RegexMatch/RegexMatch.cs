/*
 * Entry point for the match event. Execute builds a RegexMatchActivity from the incoming activity
 * and the context's variables, runs the test, and returns its result without awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace RegexEvents.RegexMatch
{
    public class RegexMatch : IEvent
    {
        public string EventName { get; set; } = "RegexMatch";
        public string Description { get; set; } = "Eventos de expresiones regulares";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RegexMatchActivity(activity, contextExecutionData.Variables);
            var result = eventActivity.RunRegexMatch(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            // Shallow copy, so the clone starts with the same event name and description.
            RegexMatch cloned = (RegexMatch)MemberwiseClone();
            return cloned;
        }
    }
}
