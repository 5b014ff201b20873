/*
 * Entry point for the get-group event. Execute builds a RegexGetGroupActivity from the incoming
 * activity and the context's variables, runs the group lookup on those same variables, and returns
 * its result without awaiting anything.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace RegexEvents.RegexGetGroup
{
    public class RegexGetGroup : IEvent
    {
        public string EventName { get; set; } = "RegexGetGroup";
        public string Description { get; set; } = "Eventos de expresiones regulares";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RegexGetGroupActivity(activity, contextExecutionData.Variables);
            var result = eventActivity.RunRegexGetGroup(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            // Shallow copy, so the clone starts with the same event name and description.
            RegexGetGroup cloned = (RegexGetGroup)MemberwiseClone();
            return cloned;
        }
    }
}
