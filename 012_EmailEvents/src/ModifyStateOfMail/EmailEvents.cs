/*
 * Registers the "ModifyStateOfMail" event. Execute builds a ModifyStateOfMailActivity from the
 * step and the context's variables and returns its RunModifyState result synchronously, so the
 * task is already complete when handed back.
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
using Parser;
using Extensions;
using Translator;

namespace EmailEvents.ModifyStateOfMail
{
    public class EmailEvents : IEvent
    {
        public string EventName { get; set; } = "ModifyStateOfMail";
        public string Description { get; set; } = "Evento de Modificacón de estado de emails";
        /// <summary>
        /// The cancellation token is not forwarded; the activity finishes its work before Execute
        /// returns.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            ModifyStateOfMailActivity eventActivity = new ModifyStateOfMailActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunModifyState(contextExecutionData.Variables, logger);
        }


        public object Clone()
        {

            // Shallow copy, which is harmless because both members are strings.
            var joinedStepEvent = (EmailEvents)this.MemberwiseClone();

            return joinedStepEvent;
        }

    }
}
