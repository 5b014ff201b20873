/*
 * Builds and sends one new message from the parameters. The sender uses the display name with the
 * login user as address, and there is a single To address and the subject. The HTML body comes
 * from BodyToHtml and is packed in a multipart/mixed with optional file attachments and Cc and Bcc
 * lists. Only the SMTP send sits inside the try, so a failed send returns false. Errors while
 * building the message, such as a missing attachment file, propagate to RunSend.
 */
using MailKit.Net.Smtp;
using Utils;
using MimeKit;
using System.Threading.Channels;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;
using Extensions;

namespace EmailEvents.Send.Methods
{
    internal class Send
    {
        internal static bool SendMethod(SendParameters _parameters, SmtpClient client)
        {
            using var message = new MimeMessage();

            // The From address is the login user, so the sender address matches the authenticated
            // account.
            message.From.Add(new MailboxAddress(_parameters._FromName, _parameters._User));
            // _To is used as one address with an empty display name.
            message.To.Add(new MailboxAddress("", _parameters._To));
            message.Subject = _parameters._Subject;

            var text = new TextPart("html")
            {
                Text = BodyToHtml(_parameters._Body)
            };

            var alternative = new Multipart("mixed")
            {
                text
            };

            // With IsAttachment false, the path list is ignored even if it holds entries.
            if (_parameters.IsAttachment)
            {
                foreach (var archive in _parameters._AttachmentPath)
                {
                    // Each path is opened for reading and base64-encoded under its bare file name,
                    // so "C:\docs\a.pdf" is attached as "a.pdf".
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



            ////////////CC
            if (_parameters.IsCc)
            {
                foreach (var domian in _parameters._CcList)
                {
                    var cc = new MailboxAddress("", domian);
                    message.Cc.Add(cc);
                }
            }
            ////////////BCC
            if (_parameters.IsCco)
            {
                foreach (var domian in _parameters._CcoList)
                {
                    var bcc = new MailboxAddress("", domian);
                    message.Bcc.Add(bcc);
                }
            }

            try
            {
                //send
                client.Send(message);
                // True means the server accepted the message. Disconnecting is left to RunSend.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Performs the same conversion as in Reply: class="ql-font-serif ql-size-small" becomes
        /// style="font-family:serif;font-size:0.75em;", and every class attribute is removed.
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
                var styles = new Dictionary<string, string>();
                foreach (var cssClass in classes)
                {
                    if (cssClass.StartsWith("ql-font"))
                    {
                        styles["font-family"] = cssClass.Replace("ql-font-", "").Replace("-", " ");
                    }
                    else if (cssClass.StartsWith("ql-size"))
                    {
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

                // Any existing style stays in front of the new declarations. Otherwise a style
                // attribute is added, which is empty when no class mapped.
                if (currentStyle != null && !string.IsNullOrEmpty(currentStyle))
                {
                    string newStyleAux = currentStyle + newStyle.ToString();
                    node.SetAttributeValue("style", newStyleAux);

                }
                else
                {
                    node.Attributes.Add("style", newStyle.ToString());
                }
                node.Attributes.Remove("class");


            }
            var htmlstr = doc.DocumentNode.OuterHtml;
            return htmlstr;
        }
    }
}
