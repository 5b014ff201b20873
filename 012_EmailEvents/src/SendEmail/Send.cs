/*
 * Composes a new message from resolved SendEmailParameters and sends it through an SmtpClient that
 * is already connected. SendMethod sets From, To and Subject, builds a multipart/mixed body from
 * BodyToHtml's output plus the file attachments, adds Cc and Bcc, and sends. The message is
 * disposed afterwards. Errors while building the message, such as a missing attachment file, reach
 * the caller as exceptions; a failed send returns false.
 */
using HtmlAgilityPack;
using MailKit.Net.Smtp;
using MimeKit;
using System.Text;

namespace EmailEvents.SendEmail
{
    internal class Send
    {
        /// <summary>
        /// From uses the SMTP username as its address, so the sender is the login account. To holds
        /// a single address with an empty display name.
        /// </summary>
        internal static bool SendMethod(SendEmailParameters _parameters, SmtpClient client, string projectPath)
        {
            var email = new MimeMessage();
            email.From.Add(new MailboxAddress(_parameters._FromName, _parameters._Username));
            email.To.Add(new MailboxAddress("", _parameters._To));
            email.Subject = _parameters._Subject;
            // A null body is replaced with an empty string, which changes the caller's parameters.
            if (string.IsNullOrEmpty(_parameters._Body))
                _parameters._Body = string.Empty;
            var htmlPart = new TextPart("html") { Text = BodyToHtml(_parameters._Body) };
            var multipart = new Multipart("mixed");
            multipart.Add(htmlPart);
            // _AttachmentPath starts as an empty list, so the Count check works when no
            // attachments are set.
            if(_parameters._AttachmentPath.Count > 0)
            {
                foreach(var attach in _parameters._AttachmentPath)
                {
                    var attachpath = attach;
                    // For example, ".\docs\a.pdf" becomes projectPath/project files/docs\a.pdf.
                    // Every ".\" in the path is removed, not only the leading one.
                    if(!string.IsNullOrEmpty(attach) && attach.StartsWith(".\\"))
                        attachpath = Path.Combine(projectPath, "project files", attach.Replace(".\\", ""));
                    // The file is opened here and read during Send. It goes out base64-encoded
                    // under the last segment of its path.
                    var attachment = new MimePart
                    {
                        Content = new MimeContent(File.OpenRead(attachpath), ContentEncoding.Default),

                        ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                        ContentTransferEncoding = ContentEncoding.Base64,
                        FileName = Path.GetFileName(attachpath),
                    };
                    multipart.Add(attachment);
                }
            }

            // Asignar el contenido al correo
            email.Body = multipart;

            // Each Cc entry becomes its own mailbox with an empty display name.
            if (_parameters._CcList.Count > 0)
            {
                foreach (var cc in _parameters._CcList)
                {
                    var ccAddress = new MailboxAddress("", cc);
                    email.Cc.Add(ccAddress);
                }
            }
            // Bcc entries are built the same way as Cc entries.
            if (_parameters._CcoList.Count > 0)
            {
                foreach (var bcc in _parameters._CcoList)
                {
                    var bccAddress = new MailboxAddress("", bcc);
                    email.Bcc.Add(bccAddress);
                }
            }
            // Only the send is guarded here; earlier exceptions reach SendEmailActivity's outer
            // catch.
            try
            {
                client.Send(email);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs whether the send succeeded or not, and releases the parts, including the
                // attachment streams.
                multipart.Dispose();
                email.Dispose();
            }
        }
        /// <summary>
        /// Wraps the body in an HTML envelope, turns the Quill classes on every element that has a
        /// class attribute into inline CSS, and returns the document's markup.
        /// </summary>
        private static string BodyToHtml(string body)
        {
            string html = "<html><head></head><body>" + body + "</body></html>";

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);

            // Convert Quill classes to inline styles
            foreach (var node in doc.DocumentNode.Descendants().Where(e => e.Attributes.Contains("class")))
            {
                var classAttributes = node.GetAttributeValue("class", "").Split(' ');
                var styles = new Dictionary<string, string>();

                foreach (var cls in classAttributes)
                {
                    if (cls.StartsWith("ql-font"))
                    {
                        // For example, "ql-font-courier-new" gives font-family "courier new".
                        styles["font-family"] = cls.Replace("ql-font-", "").Replace("-", " ");
                    }
                    else if (cls.StartsWith("ql-size"))
                    {
                        // Only small, large and huge set a size; any other ql-size class is
                        // ignored.
                        if (cls == "ql-size-small")
                        {
                            styles["font-size"] = "0.75em";
                        }
                        else if (cls == "ql-size-large")
                        {
                            styles["font-size"] = "1.5em";
                        }
                        else if (cls == "ql-size-huge")
                        {
                            styles["font-size"] = "2.5em";
                        }
                    }
                    else if (cls.StartsWith("ql-align"))
                    {
                        styles["text-align"] = cls.Replace("ql-align-", "");
                    }
                }

                // Apply styles as inline styles
                var existingStyle = node.GetAttributeValue("style", "");
                var newStyle = new StringBuilder();
                foreach (var style in styles)
                {
                    // A repeated class of the same kind overwrites the earlier dictionary entry,
                    // so only one declaration per property is emitted.
                    newStyle.Append($"{style.Key}:{style.Value};");
                }

                // New declarations are appended to any existing style. Elements whose classes
                // match nothing still get an empty style attribute.
                if (existingStyle != null && !string.IsNullOrEmpty(existingStyle))
                {
                    var styleString = existingStyle + newStyle.ToString();
                    node.SetAttributeValue("style", styleString);
                }
                else
                {
                    node.Attributes.Add("style", newStyle.ToString());
                }
                // Every class is removed, including ones that are not from Quill.
                node.Attributes.Remove("class");
            }

            string htmlWithInlineStyles = doc.DocumentNode.OuterHtml;
            return htmlWithInlineStyles;
        }
    }
}
