/*
 * Entry point for the find event. Execute builds a RegexFindActivity from the incoming activity
 * and the context's variables, runs the search on those same variables, and returns its result
 * without awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace RegexEvents.RegexFind
{
    public class RegexFind : IEvent
    {
        public string EventName { get; set; } = "RegexFind";
        public string Description { get; set; } = "Eventos de expresiones regulares";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RegexFindActivity(activity, contextExecutionData.Variables);
            var result = eventActivity.RunRegexFind(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            // Shallow copy, so the clone starts with the same event name and description.
            RegexFind cloned = (RegexFind)MemberwiseClone();
            return cloned;
        }
    }

}
