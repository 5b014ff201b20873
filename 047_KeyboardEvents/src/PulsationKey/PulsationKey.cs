using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace KeyboardEvents.PulsationKey
{
    public class PulsationKey : IEvent
    {
        public string EventName { get; set; } = "PulsationKey";
        public string Description { get; set; } = "Pulsación de teclas";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            return new PulsationKeyActivity(activity, contextExecutionData.Variables).RunPulsationKey(logger);
        }

        public object Clone()
        {
            PulsationKey pulsationKey = (PulsationKey)MemberwiseClone();
            return pulsationKey;
        }
    }
}
