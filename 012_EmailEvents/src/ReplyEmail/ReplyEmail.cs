/*
 * Registers the "ReplyEmail" event. Execute builds a ReplyEmailActivity from the step and the
 * context's variables and returns RunReplyEmail's result synchronously. Unlike the other mail
 * events, it also passes the project path on.
 */
using Translator;
using Exceptions.generic;
using Logger;
using Newtonsoft.Json;
using DataModels.Interfaces;
using EmailEvents.GetEmail;
using DataModels;
using DataModels.Activities.Automation;
using DataModels.Parameters;
using DataModels.ExecutionContext.V1;
using Exceptions;
using System.Dynamic;
using Extensions;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using MimeKit;
using MailKit.Net.Smtp;
using BasicPackageCommonData;
using System.Net.Mail;
using MailKit;

namespace EmailEvents.ReplyEmail
{
    public class ReplyEmail : IEvent
    {
        public string EventName { get; set; } = "ReplyEmail";
        public string Description { get; set; } = "Reply Email event";

        /// <summary>
        /// The cancellation token is not forwarded; the reply is sent before the task is returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ReplyEmailActivity eventActivity = new ReplyEmailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunReplyEmail(contextExecutionData.Variables, contextExecutionData.ProjectPath, logger);
        }
        public object Clone()
        {
            // Shallow copy, which is enough because both members are strings.
            var joinedStepEvent = (ReplyEmail)this.MemberwiseClone();
            return joinedStepEvent;
        }
    }
}
