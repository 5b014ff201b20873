/*
 * Forwards each previously fetched message over an SMTP client that the caller has already
 * connected and authenticated. For every message it copies the original From and To mailboxes and
 * prefixes the subject with "FW: ". It builds an HTML body from the parameter body, a
 * forwarded-message header and the original content, then re-adds the original attachments, copies
 * Cc and sends. It returns true only when the list is non-empty and every send finished without
 * throwing. Any exception stops the loop and returns false, and messages already sent stay sent.
 */
using MailKit.Net.Smtp;
using MimeKit;
using Utils;

namespace EmailEvents.Send.Methods
{
    internal class Forward
    {
        internal static bool ForwardMethod(SendParameters _parameters, List<MimeMessage> emails, SmtpClient client)
        {
            string fromContact = "";
            string toContact = "";

            // An empty list returns false, which RunSend turns into a sending error.
            if (emails.Count > 0)
            {
                try
                {
                    //RECORREMOS LOS MAILS A REENVIAR
                    foreach (var emailToForward in emails)
                    {
                        var message = new MimeMessage();

                        foreach (var emailFrom in emailToForward.From.Mailboxes)
                        {
                            message.From.Add(new MailboxAddress(emailFrom.Name, emailFrom.Address));
                            // Each pass replaces the string, so the header line shows the last
                            // From mailbox only.
                            fromContact = $"From: {emailFrom.Name} {emailFrom.Address} <br>";
                        }
                        foreach (var emailTo in emailToForward.To.Mailboxes)
                        {
                            message.To.Add(new MailboxAddress(emailTo.Name, emailTo.Address));
                            // message.To is formatted as a whole, so the line lists every
                            // recipient added so far; two original recipients give one "To:" line
                            // with both.
                            toContact = $"To: {message.To} <br>";
                        }
                        message.Subject = "FW: " + emailToForward.Subject;

                        // body
                        var builder = new BodyBuilder();
                        builder.HtmlBody = _parameters._Body;
                        builder.HtmlBody += string.Format(" <br><br>");
                        builder.HtmlBody += string.Format(" <p><br><br>-----Forwarded message-----<br>");

                        builder.HtmlBody += fromContact;
                        // The original Date is converted to local time and printed with the "f"
                        // pattern, a long date with short time in the current culture.
                        builder.HtmlBody += string.Format($"Date: {emailToForward.Date.ToLocalTime():f} <br>");
                        builder.HtmlBody += string.Format("Subject: " + emailToForward.Subject + " <br>");
                        builder.HtmlBody += toContact;

                        // The HTML part is preferred. Plain text is HTML-encoded and its newlines
                        // become <br>, so "a<b\nc" becomes "a&lt;b<br>c". A message with neither
                        // part adds only the header.
                        if (emailToForward.HtmlBody != null)
                        {
                            builder.HtmlBody += emailToForward.HtmlBody + "<br><br>";
                        }
                        else if (emailToForward.TextBody != null)
                        {
                            builder.HtmlBody += System.Net.WebUtility.HtmlEncode(emailToForward.TextBody).Replace("\n", "<br>") + "<br><br>";
                        }

                        if (emailToForward.Attachments != null)
                        {
                            foreach (var attachment in emailToForward.Attachments)
                            {
                                // The original attachment entities are added as they are, not read
                                // again from disk.
                                builder.Attachments.Add(attachment);
                            }
                        }

                        // The body is built after the attachments are added so that they are part
                        // of it.
                        message.Body = builder.ToMessageBody();


                        ////////////CC
                        if (emailToForward.Cc != null)
                        {
                            foreach (var domian in emailToForward.Cc.Mailboxes)
                            {
                                // Cc copies keep only the address and drop the display name.
                                var cc = new MailboxAddress("", domian.Address);
                                message.Cc.Add(cc);
                            }
                        }
                        ////////////BCC
                        if (emailToForward.Bcc != null)
                        {
                            foreach (var domian in emailToForward.Bcc)
                            {
                                var bcc = new MailboxAddress("", domian.Name);
                                message.Bcc.Add(bcc);
                            }
                        }

                        //send
                        client.Send(message);
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }


            }
            else
            {
                return false;
            }
        }
    }
}
