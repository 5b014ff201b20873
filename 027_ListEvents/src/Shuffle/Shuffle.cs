/*
 * Exposes list shuffling as event ListShuffle: Execute turns the running activity into a
 * ShuffleActivity over the context's variables and returns RunShuffle's result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace ListEvents.Shuffle
{
    public class Shuffle : IEvent
    {
        public string EventName { get; set; } = "ListShuffle";

        public string Description { get; set; } = "Shuffle";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ShuffleActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunShuffle(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy; the two string properties are shared, which is
            // harmless since strings cannot change.
            var clonedEvent = (Shuffle)this.MemberwiseClone();

            return clonedEvent;
        }
    }
}
