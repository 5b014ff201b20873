/*
 * Hooks the mouse-wheel action into the engine through the IEvent interface. Execute builds a
 * MouseWheelActivity from the activity and the run's variables, then returns the result of its
 * RunMouseWheel. Clone returns a shallow copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace MouseEvents.MouseWheel
{
    public class MouseWheel : IEvent
    {
        public string EventName { get; set; } = "MouseWheel";
        public string Description { get; set; } = "Rueda del ratón";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            return await new MouseWheelActivity(activity, contextExecutionData.Variables).RunMouseWheel(logger, cancellationToken);
        }

        public object Clone()
        {
            // MemberwiseClone copies both string properties by reference. Strings cannot change in
            // place, so assigning a new value on the clone leaves the original as it was.
            MouseWheel mouseWheel = (MouseWheel)MemberwiseClone();
            return mouseWheel;
        }
    }
}
