/*
 * Registers the element-type conversion under the event name ListConvert. Execute builds a
 * ConvertActivity from the generic activity and the run's variables, then returns the result of
 * RunConvert without awaiting anything. Clone returns a shallow copy made by MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Convert
{
    public class Convert : IEvent
    {
        public string EventName { get; set; } = "ListConvert";

        public string Description { get; set; } = "Convert";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ConvertActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunConvert(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            var clonedEvent = (Convert)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
