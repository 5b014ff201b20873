/*
 * Builds and sends a forwarded copy of a received message through an SMTP client that the caller
 * has already connected and authenticated. The copy keeps the original sender and its To, Cc and
 * Bcc addresses, and prefixes the subject with "FW: ". Its body is the configured text, then a
 * header block, then the original body and attachments. Any exception while building or sending is
 * swallowed and reported as false, which ForwardEmailActivity turns into an EmailException.
 */
using MailKit.Net.Smtp;

using MimeKit;

using System;
using System.Runtime.CompilerServices;

namespace EmailEvents.ForwardEmail
{
    internal class Forward
    {
        internal static bool ForwardMethod(ForwardEmailParameters _parameters, MimeMessage email, SmtpClient client)
        {
            string from = "";
            string to = "";
            try
            {
                MimeMessage correoRedireccion = new MimeMessage();
                foreach (var mbx in email.From.Mailboxes)
                {
                    correoRedireccion.From.Add(new MailboxAddress(mbx.Name, mbx.Address));
                    // Overwritten on each pass, so with several senders the header block names
                    // only the last one.
                    from = $"From: {mbx.Name} {mbx.Address} <br>";
                }
                foreach (var mbxTo in email.To.Mailboxes)
                {
                    correoRedireccion.To.Add(new MailboxAddress(mbxTo.Name, mbxTo.Address));
                    // Formats the whole To list built so far, so after the last pass it names
                    // every recipient with display names.
                    to = $"To: {correoRedireccion.To} <br>";
                }
                correoRedireccion.Subject = "FW: " + email.Subject;
                var bodyBuilder = new BodyBuilder();

                // Cuerpo del correo de redireccionamiento
                bodyBuilder.HtmlBody = _parameters._Body;
                bodyBuilder.HtmlBody += String.Format($" <br><br>");
                bodyBuilder.HtmlBody += String.Format($" <p><br><br>-----Forwarded message-----<br>");
                bodyBuilder.HtmlBody += $"{from}";
                // Converted to the machine's local time and printed with the "f" pattern: a full
                // date plus a short time.
                bodyBuilder.HtmlBody += String.Format($"Date: {email.Date.ToLocalTime():f} <br>");
                bodyBuilder.HtmlBody += $"Subject: {email.Subject} <br>";
                bodyBuilder.HtmlBody += $"{to}";

                // Añadir el cuerpo original del correo (si existe)
                if (email.HtmlBody != null)
                {
                    bodyBuilder.HtmlBody += email.HtmlBody + "<br><br>";
                }
                else if (email.TextBody != null)
                {
                    // A plain-text body is HTML-encoded first so characters such as < show
                    // literally, then each newline becomes <br>; an HTML body is appended
                    // unchanged.
                    bodyBuilder.HtmlBody += System.Net.WebUtility.HtmlEncode(email.TextBody).Replace("\n", "<br>") + "<br><br>";
                }

                // Añadir archivos adjuntos
                if (email.Attachments != null)
                {
                    foreach (var attachment in email.Attachments)
                    {
                        bodyBuilder.Attachments.Add(attachment);
                    }
                }

                // Asignar el cuerpo del correo reenviado
                if(string.IsNullOrEmpty(_parameters._Body)) _parameters._Body = String.Empty;
                correoRedireccion.Body = bodyBuilder.ToMessageBody();

                // Si existe en copia
                if (email.Cc != null)
                {
                    foreach (var mbx in email.Cc.Mailboxes)
                    {
                        // Cc and Bcc are copied by address only, so display names are dropped
                        // here, unlike From and To.
                        var mbxCc = new MailboxAddress("", mbx.Address);
                        correoRedireccion.Cc.Add(mbxCc);
                    }
                }

                // Si existe en copia oculta
                if (email.Bcc != null)
                {
                    foreach (var mbx in email.Bcc.Mailboxes)
                    {
                        var mbxBcc = new MailboxAddress("", mbx.Address);
                        correoRedireccion.Bcc.Add(mbxBcc);
                    }
                }

                client.Send(correoRedireccion);
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
