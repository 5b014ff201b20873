/*
 * Registers the "GetEml" event, which saves a message held in a workflow variable as an .eml file.
 * Execute builds a GetEmlActivity from the step and the context's variables and returns
 * RunGetEml's result synchronously.
 */
using DataModels.Interfaces;
using DataModels;
using Logger;
using Mail;
using MailKit;
using MimeKit;
using MimeKit.Encodings;
using MimeKit.Text;
using MailKit.Net.Smtp;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using System.Threading.Tasks;
using Limilabs.Client.IMAP;
using DataModels.Communication;
using Exceptions;
using Exceptions.generic;
using DataModels.ExecutionContext.V1;

namespace EmailEvents.GetEml
{
    public class GetEml : IEvent
    {
        public string EventName { get; set; } = "GetEml";
        public string Description { get; set; } = "Get Eml Event";
        /// <summary>
        /// The cancellation token is not forwarded, so the save runs to completion before the task
        /// is returned.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            GetEmlActivity eventActivity = new GetEmlActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunGetEml(contextExecutionData.Variables, logger);
        }
        public object Clone()
        {

            // Shallow copy, which is enough because both properties are strings.
            var joinedStepEvent = (GetEml)this.MemberwiseClone();

            return joinedStepEvent;
        }
    }
}
