/*
 * Settings for the ModifyStateOfMail step: the mail variable, the Action to apply, and the next
 * step for each outcome.
 */
using System;
namespace EmailEvents.ModifyStateOfMail
{
    public class ModifyStateOfMailParameters
    {
        public Guid? IdNextActivityTrue { get; set; } //On true button
        public Guid? IdNextActivityFalse { get; set; } //On false button
        public string MailVariable { get; set; }
        public string Action { get; set; }
    }
}
