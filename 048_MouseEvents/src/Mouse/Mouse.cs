using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace MouseEvents.Mouse
{
    public class Mouse : IEvent
    {
        public string EventName { get; set; } = "Mouse";
        public string Description { get; set; } = "Movimiento y clicks del ratón";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            return await new MouseActivity(activity, contextExecutionData.Variables).RunMouse(logger, cancellationToken);
        }

        public object Clone()
        {
            Mouse mouse = (Mouse)MemberwiseClone();
            return mouse;
        }
    }
}
