/*
 * Registers the ForwardEmail event. Execute builds a ForwardEmailActivity from the incoming
 * activity and the context variables, and returns the result of RunForwardEmail, which connects
 * over SMTP and forwards a stored message. Nothing is awaited, so the work runs synchronously, and
 * Clone returns a shallow MemberwiseClone copy.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading.Tasks;
using System.Threading;

namespace EmailEvents.ForwardEmail
{
    public class ForwardEmail : IEvent
    {
        public string EventName { get; set; } = "ForwardEmail";
        public string Description { get; set; } = "Forward Email event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {            
            ForwardEmailActivity eventActivity = new ForwardEmailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunForwardEmail(contextExecutionData.Variables, logger);
        }

        public ForwardEmail()
        {
            
        }
   

        public object Clone()
        {
            ForwardEmail clone = (ForwardEmail)MemberwiseClone();

            return clone;
        }
    }
}
