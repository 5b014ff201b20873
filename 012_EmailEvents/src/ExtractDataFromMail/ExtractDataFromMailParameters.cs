/*
 * Settings for mail-data extraction. MailVariable names the source message variable. Each other
 * string names an output variable, written only when non-empty, and FlagHTML picks the HTML body
 * over plain text.
 */
using System;

namespace EmailEvents.ExtractDataFromMail
{
	public class ExtractDataFromMailParameters
	{
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string MailVariable { get; set; }
        public string SubjectVariable { get; set; }
        public string FromVariable { get; set; }
        public string ToVariable { get; set; }
        public string CCVariable { get; set; }
        public string BCCVariable { get; set; }
        public string AttachmentName { get; set; }
        public string BodyVariable { get; set; }
        public bool FlagHTML { get; set; }
    }
}
