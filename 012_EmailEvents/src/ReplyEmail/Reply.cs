/*
 * Builds and sends a reply to an existing MimeMessage through an SmtpClient that the caller has
 * already connected, and never disconnects it. ReplyMethod reverses the original's addresses,
 * prefixes the subject and chains the threading headers. It then quotes the original body line by
 * line under the caller's new text. BodyToHtml wraps the result in an HTML document and turns
 * Quill editor classes into inline styles; that HTML becomes the first part of a multipart/mixed
 * body, followed by the file attachments. Any exception, including an unreadable attachment file
 * or a failed send, turns into a false return value.
 */
using HtmlAgilityPack;
using MailKit.Net.Smtp;
using MimeKit;
using System.Text;

namespace EmailEvents.ReplyEmail
{
    internal class Reply
    {

        /// <summary>
        /// Returns true only after client.Send completes. Replaces a null _parameters._Body with an
        /// empty string, so the caller's parameters object is changed.
        /// </summary>
        internal static bool ReplyMethod(ReplyEmailParameters _parameters, MimeMessage email, SmtpClient client, string projectPath)
        {
            string replySender = "";
            string subject = "";
            if (string.IsNullOrEmpty(_parameters._Body))
                _parameters._Body = string.Empty;

            try
            {
                // createReply is disposed when the try block exits, which is after the send.
                using var createReply = new MimeMessage();
                if (email.To.Count > 0)
                {
                    // The reply is sent From every address the original went To, so a message sent
                    // to several mailboxes is answered from all of them.
                    createReply.From.AddRange(email.To);
                }
                if (email.From.Count > 0)
                {
                    // The reply goes to the original From list, and the Sender header is used only
                    // when From is empty.
                    createReply.To.AddRange(email.From);
                }
                else if (email.Sender != null)
                {
                    createReply.To.Add(email.Sender);
                }

                // A null subject is checked as empty and produces "Re:" alone. A subject that
                // already starts with "re:" in any case is kept as is, so repeated replies don't
                // stack prefixes. Example: "Invoice" becomes "Re:Invoice", with no space added.
                if (!(email.Subject ?? string.Empty).StartsWith("Re:", StringComparison.OrdinalIgnoreCase))
                    createReply.Subject = "Re:" + email.Subject;
                else
                    createReply.Subject = email.Subject;

                // Threading headers are set only when the original carries a Message-Id.
                if (!string.IsNullOrEmpty(email.MessageId))
                {

                    createReply.InReplyTo = email.MessageId;
                    // The original's References chain is kept in order and its Message-Id goes
                    // last, so mail clients can thread the whole conversation.
                    foreach (string reference in email.References)
                        createReply.References.Add(reference);
                    createReply.References.Add(email.MessageId);
                }

                using (var quoted = new StringWriter())
                {
                    // The Sender header is preferred for the attribution line; otherwise the first
                    // mailbox in From is used.
                    var sender = email.Sender ?? email.From.Mailboxes.FirstOrDefault();
                    quoted.WriteLine(_parameters._Body);
                    quoted.WriteLine(string.Empty);
                    // The date's day and month names come from the current culture.
                    quoted.WriteLine("<br><div>El " + email.Date.ToString("ddd dd MMM yyyy HH:mm") + ", " + sender.Name + "(" + sender.Address + ") escribió: </div>");
                    // The HTML body is quoted when there is one, otherwise the plain-text body.
                    using (var reader = new StringReader(email.HtmlBody ?? email.TextBody))
                    {
                        string line;

                        while ((line = reader.ReadLine()) != null)
                        {
                            // Each source line gets its own blockquote element, so two lines give
                            // two sibling blockquotes.
                            quoted.WriteLine("<blockquote>" + line + "</blockquote>");
                        }
                    }

                    var htmlPart = new TextPart("html") { Text = BodyToHtml(quoted.ToString()) };
                    var multipart = new Multipart("mixed");
                    multipart.Add(htmlPart);
                  
                
                    if (_parameters._AttachmentPath.Count > 0)
                    {
                        foreach (var attach in _parameters._AttachmentPath)
                        {
                            var attachpath = attach;
                            // A path starting with ".\" is taken as relative to the "project
                            // files" folder under projectPath, so ".\a\b.pdf" becomes
                            // projectPath/project files/a\b.pdf. Replace removes every ".\" in the
                            // path, not just the leading one. Any other path is used as given.
                            if (!string.IsNullOrEmpty(attach) && attach.StartsWith(".\\"))
                                attachpath = Path.Combine(projectPath, "project files", attach.Replace(".\\", ""));
                            // The file is opened here and read when the message is sent. It goes
                            // out base64-encoded under the last segment of its path.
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
                    createReply.Body = multipart;
                }
                client.Send(createReply);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps the body in html/head/body tags and parses it with HtmlAgilityPack. Every element
        /// that has a class attribute gets its Quill classes turned into inline CSS. Returns the
        /// whole document's markup.
        /// </summary>
        private static string BodyToHtml(string body)
        {
            string html = "<html><head></head><body>" + body + "</body></html>";

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);

            // Convert Quill classes to inline styles
            foreach (var node in doc.DocumentNode.Descendants().Where(e => e.Attributes.Contains("class")))
            {
                // Classes are split on single spaces only.
                var classAttributes = node.GetAttributeValue("class", "").Split(' ');
                var styles = new Dictionary<string, string>();

                foreach (var cls in classAttributes)
                {
                    if (cls.StartsWith("ql-font"))
                    {
                        // For example, "ql-font-times-new-roman" gives font-family "times new
                        // roman".
                        styles["font-family"] = cls.Replace("ql-font-", "").Replace("-", " ");
                    }
                    else if (cls.StartsWith("ql-size"))
                    {
                        // Any ql-size class other than these three adds no font-size.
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
                        // For example, "ql-align-center" gives "text-align:center".
                        styles["text-align"] = cls.Replace("ql-align-", "");
                    }
                }

                // Apply styles as inline styles
                var existingStyle = node.GetAttributeValue("style", "");
                var newStyle = new StringBuilder();
                // Dictionary keys are overwritten, so the last matching class of each kind wins.
                foreach (var style in styles)
                {
                    newStyle.Append($"{style.Key}:{style.Value};");
                }

                // New declarations are appended after any existing style text. An element whose
                // classes match nothing still gets an empty style attribute.
                if (existingStyle != null && !string.IsNullOrEmpty(existingStyle))
                {
                    var styleString = existingStyle + newStyle.ToString();
                    node.SetAttributeValue("style", styleString);
                }
                else
                {
                    node.Attributes.Add("style", newStyle.ToString());
                }

                // The whole class attribute is dropped, so non-Quill classes are lost as well.
                node.Attributes.Remove("class");
            }

            string htmlWithInlineStyles = doc.DocumentNode.OuterHtml;
            return htmlWithInlineStyles;
        }
    }
}
