/*
 * Registers the "GetEmail" event. When the workflow runs this step, Execute builds a
 * GetEmailActivity from the step and the context's variables and returns that activity's
 * RunGetEmail result. The work runs synchronously, so the returned task is already complete when
 * Execute returns.
 */
using DataModels.Interfaces;
using DataModels;
using Logger;
using Mail;
using MimeKit;
using MimeKit.Encodings;
using MimeKit.Text;
using MailKit.Net.Smtp;
using MailKit.Net.Imap;
using MailKit;
using MailKit.Search;
using MailKit.Security;
using System.Threading.Tasks;
using Limilabs.Client.IMAP;
using DataModels.Communication;
using Exceptions;
using Exceptions.generic;
using DataModels.ExecutionContext.V1;

namespace EmailEvents.GetEmail
{
    public class EmailEvents : IEvent
    {
        public string EventName { get; set; } = "GetEmail";
        public string Description { get; set; } = "Evento de recuperacion de emails";
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            GetEmailActivity eventActivity = new GetEmailActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunGetEmail(contextExecutionData.Variables, logger);
        }
        public object Clone()
        {

            // MemberwiseClone gives a shallow copy. Reference members would be shared between
            // copies, but both members here are strings.
            var joinedStepEvent = (EmailEvents)this.MemberwiseClone();

            return joinedStepEvent;
        }
    }
}
