// Stand-in for Microsoft.Exchange.WebServices.Data items, schemas and search filters (see
// ExchangeService.cs): a message is read from and changed on the IMAPS server through MailKit.
using MailKit;
using MailKit.Search;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public class PropertyDefinition
    {
        internal PropertyDefinition(string name) { Name = name; }
        public string Name { get; }
    }

    public static class ItemSchema
    {
        public static readonly PropertyDefinition Subject = new("Subject"), Body = new("Body"), TextBody = new("TextBody"),
            DateTimeReceived = new("DateTimeReceived"), MimeContent = new("MimeContent"), Attachments = new("Attachments");
    }

    public static class EmailMessageSchema
    {
        public static readonly PropertyDefinition From = new("From"), ToRecipients = new("ToRecipients"), CcRecipients = new("CcRecipients"),
            IsRead = new("IsRead"), IsResponseRequested = new("IsResponseRequested");
    }

    public enum MapiPropertyType { Integer }

    /// <summary>A MAPI property by its tag; the IMAP \Answered flag stands for 0x1081 (the last verb executed: reply or forward).</summary>
    public class ExtendedPropertyDefinition : PropertyDefinition
    {
        /// <summary>
        /// The MAPI type is ignored and only the tag's hex text is kept: tag 4225 gives the name
        /// "0x1081". That is the only tag Exists can search. EWS accepts any extended property in a
        /// search.
        /// </summary>
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType) : base("0x" + tag.ToString("X4")) { }
    }

    public class PropertySet
    {
        /// <summary>
        /// Both constructors drop their arguments, and EmailMessage.Load ignores the set and
        /// fetches the whole message. In EWS, Load fetches only the properties named in the set.
        /// </summary>
        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinition[] additionalProperties) { }
        public PropertySet(params PropertyDefinition[] additionalProperties) { }
    }

    public abstract class SearchFilter
    {
        internal abstract SearchQuery ToQuery();

        /// <summary>
        /// Only the property names listed here can be searched, and any other name throws
        /// NotSupportedException. EWS accepts other properties too.
        /// </summary>
        private static SearchQuery Text(PropertyDefinition p, string value) => p.Name switch
        {
            "Subject" => SearchQuery.SubjectContains(value),
            "Body" or "TextBody" => SearchQuery.BodyContains(value),
            "From" => SearchQuery.FromContains(value),
            "ToRecipients" => SearchQuery.ToContains(value),
            "CcRecipients" => SearchQuery.CcContains(value),
            _ => throw new NotSupportedException("Search on " + p.Name)
        };

        private static DateTime Date(PropertyDefinition p, object value) =>
            p.Name == "DateTimeReceived" ? Convert.ToDateTime(value) : throw new NotSupportedException("Date search on " + p.Name);

        public class ContainsSubstring : SearchFilter
        {
            private readonly PropertyDefinition _p; private readonly string _value;
            public ContainsSubstring(PropertyDefinition propertyDefinition, string value) { _p = propertyDefinition; _value = value; }
            internal override SearchQuery ToQuery() => Text(_p, _value);
        }

        public class IsEqualTo : SearchFilter
        {
            private readonly PropertyDefinition _p; private readonly object _value;
            public IsEqualTo(PropertyDefinition propertyDefinition, object value) { _p = propertyDefinition; _value = value; }
            /// <summary>
            /// Any property except IsRead becomes a contains search, so IsEqualTo(Subject, "Re")
            /// also matches "Re: hello". In EWS, IsEqualTo needs an exact match.
            /// </summary>
            internal override SearchQuery ToQuery() => _p.Name switch
            {
                "IsRead" => (bool)_value ? SearchQuery.Seen : SearchQuery.NotSeen,
                _ => Text(_p, Convert.ToString(_value))
            };
        }

        public class IsGreaterThan : SearchFilter
        {
            private readonly PropertyDefinition _p; private readonly object _value;
            public IsGreaterThan(PropertyDefinition propertyDefinition, object value) { _p = propertyDefinition; _value = value; }
            internal override SearchQuery ToQuery() => SearchQuery.DeliveredAfter(Date(_p, _value));
        }

        /// <summary>
        /// This gives the same query as IsGreaterThan. In EWS, IsGreaterThan is strict and
        /// IsGreaterThanOrEqualTo includes the value itself.
        /// </summary>
        public class IsGreaterThanOrEqualTo : SearchFilter
        {
            private readonly PropertyDefinition _p; private readonly object _value;
            public IsGreaterThanOrEqualTo(PropertyDefinition propertyDefinition, object value) { _p = propertyDefinition; _value = value; }
            internal override SearchQuery ToQuery() => SearchQuery.DeliveredAfter(Date(_p, _value));
        }

        public class IsLessThan : SearchFilter
        {
            private readonly PropertyDefinition _p; private readonly object _value;
            public IsLessThan(PropertyDefinition propertyDefinition, object value) { _p = propertyDefinition; _value = value; }
            internal override SearchQuery ToQuery() => SearchQuery.DeliveredBefore(Date(_p, _value));
        }

        public class Exists : SearchFilter
        {
            private readonly PropertyDefinition _p;
            public Exists(PropertyDefinition propertyDefinition) { _p = propertyDefinition; }
            internal override SearchQuery ToQuery() => _p.Name == "0x1081" ? SearchQuery.Answered : throw new NotSupportedException("Search on " + _p.Name);
        }

        public class Not : SearchFilter
        {
            private readonly SearchFilter _filter;
            public Not(SearchFilter searchFilter) { _filter = searchFilter; }
            internal override SearchQuery ToQuery() => SearchQuery.Not(_filter.ToQuery());
        }

        public class SearchFilterCollection : SearchFilter
        {
            private readonly LogicalOperator _op; private readonly SearchFilter[] _filters;
            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
            {
                _op = logicalOperator;
                _filters = searchFilters.Contains(null) ? throw new ArgumentNullException(nameof(searchFilters)) : searchFilters;
            }
            internal override SearchQuery ToQuery() => _filters.Select(f => f.ToQuery())
                .DefaultIfEmpty(SearchQuery.All).Aggregate((a, b) => _op == LogicalOperator.And ? a.And(b) : a.Or(b));
        }
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text) { BodyType = bodyType; Text = text; }
        public BodyType BodyType { get; set; }
        public string Text { get; set; }
        public static implicit operator string(MessageBody body) => body?.Text;
        public override string ToString() => Text ?? string.Empty;
    }

    public class TextBody : MessageBody
    {
        public TextBody(string text) : base(BodyType.Text, text) { }
    }

    public class EmailAddress
    {
        public EmailAddress(string name, string smtpAddress) { Name = name; Address = smtpAddress; }
        public string Name { get; set; }
        public string Address { get; set; }
        public override string ToString() => new MailboxAddress(Name ?? "", Address ?? "").ToString();
    }

    public class EmailAddressCollection : List<EmailAddress>
    {
        public EmailAddress Add(string smtpAddress) { var a = new EmailAddress(null, smtpAddress); Add(a); return a; }
    }

    public class MimeContent
    {
        public MimeContent(byte[] content) { Content = content; }
        public byte[] Content { get; }
    }

    public abstract class Attachment
    {
        public string Name { get; set; }
    }

    public class FileAttachment : Attachment
    {
        internal string FileName { get; set; }
        public byte[] Content { get; internal set; }
        public void Load() { if (Content == null && FileName != null) Content = File.ReadAllBytes(FileName); }
        public void Load(string fileName) { Load(); File.WriteAllBytes(fileName, Content); }
    }

    public class AttachmentCollection : List<Attachment>
    {
        public FileAttachment AddFileAttachment(string fileName)
        {
            var a = new FileAttachment { Name = Path.GetFileName(fileName), FileName = fileName };
            Add(a);
            return a;
        }
    }

    public class Item
    {
        protected Item(ExchangeService service) { Service = service; }
        public ExchangeService Service { get; }
        public ItemId Id { get; protected set; }
        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public TextBody TextBody { get; protected set; }
        public string DisplayTo { get; protected set; }
        public MimeContent MimeContent { get; protected set; }
        public AttachmentCollection Attachments { get; protected set; } = new();
    }

    public class EmailMessage : Item
    {
        private bool _isReadOnServer;

        public EmailMessage(ExchangeService service) : base(service) { }
        internal EmailMessage(ExchangeService service, ItemId id) : base(service) { Id = id; }

        public EmailAddress From { get; set; }
        public EmailAddressCollection ToRecipients { get; private set; } = new();
        public EmailAddressCollection CcRecipients { get; private set; } = new();
        public EmailAddressCollection BccRecipients { get; private set; } = new();
        public bool IsRead { get; set; }

        public static EmailMessage Bind(ExchangeService service, ItemId id)
        {
            var message = new EmailMessage(service, id);
            message.Load(null);
            return message;
        }

        public void Load(PropertySet propertySet)
        {
            using var client = Service.Connect();
            var folder = client.GetFolder(Id.Folder);
            folder.Open(FolderAccess.ReadOnly);
            var summary = folder.Fetch(new[] { Id.Uid }, MessageSummaryItems.Flags).FirstOrDefault()
                ?? throw new InvalidOperationException("The specified object was not found in the store.");
            var mime = folder.GetMessage(Id.Uid);
            client.Disconnect(true);

            static EmailAddressCollection List(InternetAddressList list)
            {
                var c = new EmailAddressCollection();
                c.AddRange(list.Mailboxes.Select(m => new EmailAddress(m.Name, m.Address)));
                return c;
            }
            var from = mime.From.Mailboxes.FirstOrDefault();
            From = from == null ? null : new EmailAddress(from.Name, from.Address);
            ToRecipients = List(mime.To); CcRecipients = List(mime.Cc); BccRecipients = List(mime.Bcc);
            DisplayTo = string.Join("; ", ToRecipients.Select(a => string.IsNullOrEmpty(a.Name) ? a.Address : a.Name));
            Subject = mime.Subject ?? string.Empty;
            Body = mime.HtmlBody != null ? new MessageBody(BodyType.HTML, mime.HtmlBody) : new MessageBody(BodyType.Text, mime.TextBody);
            TextBody = new TextBody(mime.TextBody ?? (mime.HtmlBody == null ? null : HtmlToText(mime.HtmlBody)));
            IsRead = _isReadOnServer = summary.Flags?.HasFlag(MessageFlags.Seen) == true;
            using (var stream = new MemoryStream()) { mime.WriteTo(stream); MimeContent = new MimeContent(stream.ToArray()); }
            Attachments = new AttachmentCollection();
            foreach (var part in mime.Attachments)
            {
                using var stream = new MemoryStream();
                if (part is MimePart mp) mp.Content.DecodeTo(stream); else ((MessagePart)part).Message.WriteTo(stream);
                Attachments.Add(new FileAttachment
                {
                    Name = part.ContentDisposition?.FileName ?? (part as MimePart)?.FileName ?? "attached-message.eml",
                    Content = stream.ToArray()
                });
            }
        }

        private static string HtmlToText(string html) => System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]+>", ""));

        /// <summary>
        /// The conflict mode is ignored and only IsRead is written back. Subject, body or
        /// recipients changed on this object are not saved, unlike EWS Update, which saves every
        /// changed property.
        /// </summary>
        public void Update(ConflictResolutionMode conflictResolutionMode)
        {
            if (IsRead == _isReadOnServer) return;
            Change((client, f) =>
            {
                if (IsRead) f.AddFlags(Id.Uid, MessageFlags.Seen, true); else f.RemoveFlags(Id.Uid, MessageFlags.Seen, true);
            });
            _isReadOnServer = IsRead;
        }

        /// <summary>
        /// SoftDelete and HardDelete both flag the message and expunge it here. In EWS, SoftDelete
        /// leaves the item recoverable.
        /// </summary>
        public void Delete(DeleteMode deleteMode) => Change((client, f) =>
        {
            if (deleteMode == DeleteMode.MoveToDeletedItems)
                f.MoveTo(Id.Uid, ExchangeService.GetFolder(client, WellKnownFolderName.DeletedItems));
            else
            {
                f.AddFlags(Id.Uid, MessageFlags.Deleted, true);
                f.Expunge(new[] { Id.Uid });
            }
        });

        public Item Move(FolderId destinationFolderId)
        {
            Item moved = null;
            Change((client, f) =>
            {
                var target = ExchangeService.GetFolder(client, destinationFolderId);
                var uid = f.MoveTo(Id.Uid, target);
                moved = uid == null ? null : new EmailMessage(Service, new ItemId(target.FullName, uid.Value));
            });
            return moved;
        }

        public void Send()
        {
            var message = new MimeMessage();
            message.From.Add(From == null ? MailboxAddress.Parse(Service.Sender) : new MailboxAddress(From.Name ?? "", From.Address));
            message.To.AddRange(ToRecipients.Select(a => new MailboxAddress(a.Name ?? "", a.Address)));
            message.Cc.AddRange(CcRecipients.Select(a => new MailboxAddress(a.Name ?? "", a.Address)));
            message.Bcc.AddRange(BccRecipients.Select(a => new MailboxAddress(a.Name ?? "", a.Address)));
            message.Subject = Subject ?? string.Empty;
            var builder = new BodyBuilder();
            if (Body?.BodyType == BodyType.Text) builder.TextBody = Body.Text; else builder.HtmlBody = Body?.Text ?? string.Empty;
            foreach (var a in Attachments.OfType<FileAttachment>())
            {
                a.Load();
                if (builder.Attachments.Add(a.Name, a.Content) is MimePart part) part.ContentTransferEncoding = ContentEncoding.Base64;
            }
            message.Body = builder.ToMessageBody();
            Service.Send(message);
        }

        private void Change(Action<MailKit.Net.Imap.ImapClient, IMailFolder> action)
        {
            using var client = Service.Connect();
            var folder = client.GetFolder(Id.Folder);
            folder.Open(FolderAccess.ReadWrite);
            action(client, folder);
            client.Disconnect(true);
        }
    }
}
