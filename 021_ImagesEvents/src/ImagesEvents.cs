/*
 * Exposes the image activity as an event named Images: Execute builds an ImagesActivity from the
 * activity and the context's variables, then runs it against the context's images.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace ImagesEvents
{
    public class ImagesEvents : IEvent
    {
        public string EventName { get; set; } = "Images";
        public string Description { get; set; } = "Eventos de interacción mediante imagenes";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity? activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ImagesActivity(activity, contextExecutionData.Variables);
            return await eventActivity.RunImagesEvent(contextExecutionData.Images, logger, cancellationToken);
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so both copies share the same string
            // references for EventName and Description.
            ImagesEvents am = (ImagesEvents)MemberwiseClone();
            return am;
        }
    }
}
