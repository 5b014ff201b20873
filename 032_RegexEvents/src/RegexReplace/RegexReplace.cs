/*
 * Entry point for the replace event. Execute builds a RegexReplaceActivity from the incoming
 * activity and the context's variables, runs the replacement, and returns its result without
 * awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace RegexEvents.RegexReplace
{
    public class RegexReplace : IEvent
    {
        public string EventName { get; set; } = "RegexReplace";
        public string Description { get; set; } = "Eventos de expresiones regulares";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RegexReplaceActivity(activity, contextExecutionData.Variables);
            var result = eventActivity.RunRegexReplace(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            // Shallow copy, so the clone starts with the same event name and description.
            RegexReplace cloned = (RegexReplace)MemberwiseClone();
            return cloned;
        }
    }

}
