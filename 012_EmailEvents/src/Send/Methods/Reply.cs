/*
 * Sends a reply to each fetched message over an already connected SMTP client. The addresses are
 * swapped: the original To becomes the sender, and the original From, or else its Sender, becomes
 * the recipient. The subject gets a "Re:" prefix unless it has one, and In-Reply-To and References
 * are set so mail clients thread the reply. The body holds the parameter body, an attribution line
 * and the original HTML quoted line by line, passed through BodyToHtml. It is sent as
 * multipart/mixed with optional files from the configured paths. The method returns true only for
 * a non-empty list where every send completed.
 */
using MailKit.Net.Smtp;
using MimeKit;
using System.Linq;
using System.Security.Policy;
using System;
using HtmlAgilityPack;
using Extensions;

namespace EmailEvents.Send.Methods
{
    internal class Reply
    {
        internal static bool ReplyMethod(SendParameters _parameters, List<MimeMessage> emails, SmtpClient client)
        {
            string fromContact = "";
            string toContact = "";

            if (emails.Count > 0)
            {
                try
                {

                    //RECORREMOS LOS MAILS A RESPONDER
                    foreach (var emailToForward in emails)
                    {
                        // The using disposes each reply at the end of its own loop pass, after it
                        // is sent.
                        using var message = new MimeMessage();

                        // The reply is sent from every address the original was sent to, not from
                        // the configured user.
                        if (emailToForward.To.Count > 0) message.From.AddRange(emailToForward.To);
                        if (emailToForward.From.Count() > 0) message.To.AddRange(emailToForward.From);
                        else if (emailToForward.Sender != null) message.To.Add(emailToForward.Sender);

                        // A null subject counts as empty and yields "Re:". "RE: Hi" is kept
                        // unchanged because the check ignores case.
                        if (!(emailToForward.Subject ?? string.Empty).StartsWith("Re:", StringComparison.OrdinalIgnoreCase)) message.Subject = "Re:" + emailToForward.Subject;
                        else message.Subject = emailToForward.Subject;

                        if (!string.IsNullOrEmpty(emailToForward.MessageId))
                        {
                            message.InReplyTo = emailToForward.MessageId;
                            // The original's reference chain is copied and then its own Message-Id
                            // is appended; references A,B with id C give A,B,C.
                            foreach (var reference in emailToForward.References) message.References.Add(reference);
                            message.References.Add(emailToForward.MessageId);
                        }

                        using (var quoted = new StringWriter())
                        {
                            // The Sender header takes precedence over the first From mailbox for
                            // the attribution line.
                            var sender = emailToForward.Sender ?? emailToForward.From.Mailboxes.FirstOrDefault();

                            quoted.WriteLine(_parameters._Body);
                            quoted.WriteLine(string.Empty);
                            // The attribution line is in Spanish, and the day and month names
                            // follow the current culture.
                            quoted.WriteLine("<br><div>El " + emailToForward.Date.ToString("ddd dd MMM yyyy HH:mm") + ", " + sender.Name + "(" + sender.Address + ") escribió: </div>");

                            // Each line of the original HTML source is wrapped on its own, so a
                            // three-line body yields three blockquote elements. A message without
                            // an HTML part quotes nothing.
                            using (var reader = new StringReader(emailToForward.HtmlBody ?? string.Empty))
                            {
                                string line;

                                while ((line = reader.ReadLine()) != null)
                                {
                                    quoted.WriteLine("<blockquote>" + line + "</blockquote>");
                                }
                            }

                            var text = new TextPart("html")
                            {
                                Text = BodyToHtml(quoted.ToString())
                            };

                            // The mixed multipart carries the HTML part first and any files after
                            // it.
                            var alternative = new Multipart("mixed")
                            {
                                text
                            };

                            if (_parameters.IsAttachment)
                            {
                                // Attachments come from the configured paths, not from the
                                // original message. Each file is base64-encoded and named by its
                                // file name alone.
                                foreach (var archive in _parameters._AttachmentPath)
                                {
                                    MimePart attachment = new MimePart()
                                    {
                                        Content = new MimeContent(File.OpenRead(archive)),
                                        ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                        ContentTransferEncoding = ContentEncoding.Base64,
                                        FileName = Path.GetFileName(archive),
                                    };

                                    alternative.Add(attachment);
                                }

                            }

                            message.Body = alternative;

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

        /// <summary>
        /// Wraps the fragment in a minimal html document, converts the ql-font, ql-size and
        /// ql-align classes of every element into inline style declarations, and removes the class
        /// attribute. For example, class="ql-size-large ql-align-center" becomes
        /// style="font-size:1.5em;text-align:center;".
        /// </summary>
        private static string BodyToHtml(string body)
        {
            // Añadir la estructura HTML mínima y en forma de cadena
            string htmlString = "<html><head></head><body>" + body + "</body></html>";

            // Crear un objeto HtmlDocument
            var doc = new HtmlDocument();
            doc.LoadHtml(htmlString);

            // Buscar todos los nodos que tienen un atributo de clase
            foreach (var node in doc.DocumentNode.Descendants().Where(e => e.Attributes.Contains("class")))
            {
                // Obtener las clases del nodo
                var classes = node.GetAttributeValue("class", "").Split(' ');
                // One value is kept per CSS property, so a later class of the same kind overwrites
                // an earlier one.
                var styles = new Dictionary<string, string>();
                foreach (var cssClass in classes)
                {
                    // The suffix of a font class keeps its words, with dashes turned into spaces:
                    // "ql-font-courier-new" gives font-family "courier new".
                    if (cssClass.StartsWith("ql-font"))
                    {
                        styles["font-family"] = cssClass.Replace("ql-font-", "").Replace("-", " ");
                    }
                    else if (cssClass.StartsWith("ql-size"))
                    {
                        // Only small, large and huge map to a size. Any other ql-size class adds
                        // nothing.
                        if (cssClass == "ql-size-small")
                        {
                            styles["font-size"] = "0.75em";
                        }
                        else if (cssClass == "ql-size-large")
                        {
                            styles["font-size"] = "1.5em";
                        }
                        else if (cssClass == "ql-size-huge")
                        {
                            styles["font-size"] = "2.5em";
                        }
                    }
                    else if (cssClass.StartsWith("ql-align"))
                    {
                        styles["text-align"] = cssClass.Replace("ql-align-", "");
                    }
                }

                // Obtener el valor del estilo actual del nodo (si existe)
                var currentStyle = node.GetAttributeValue("style", "");
                var newStyle = new System.Text.StringBuilder();

                foreach (var style in styles)
                {
                    newStyle.Append($"{style.Key}:{style.Value};");
                }

                // Existing inline styles are kept, and the new declarations are appended right
                // after them.
                if (currentStyle != null && !string.IsNullOrEmpty(currentStyle))
                {
                    string newStyleAux = currentStyle + newStyle.ToString();
                    node.SetAttributeValue("style", newStyleAux);

                }
                else
                {
                    // Without an existing style the attribute is still added, so an element with
                    // no mapped class ends up with style="".
                    node.Attributes.Add("style", newStyle.ToString());
                }
                // Every class is dropped, including ones that were not converted.
                node.Attributes.Remove("class");


            }
            // The serialized output includes the html, head and body wrapper added above.
            var htmlstr = doc.DocumentNode.OuterHtml;
            return htmlstr;
        }
    }
}
