using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace KeyboardEvents.Write
{
    public class Write : IEvent
    {
        public string EventName { get; set; } = "Write";
        public string Description { get; set; } = "Escritura de texto";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            return new WriteActivity(activity, contextExecutionData.Variables).RunWrite(logger);
        }

        public object Clone()
        {
            Write write = (Write)MemberwiseClone();
            return write;
        }
    }
}
