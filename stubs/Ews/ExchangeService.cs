// Stand-in for Microsoft.Exchange.WebServices.Data (EWS Managed API, not served): only the members
// 014_ExchangeEmailEvents calls, handing the work on to MailKit. The service Url
// (https://HOST:PORT/EWS/Exchange.asmx, any other path is not found) selects the IMAPS server at HOST:PORT, used for finding,
// reading, flagging, moving and deleting mail; sending goes to the SMTPS server named by the
// environment variable EWS_SMTP_SERVER (HOST:PORT). EWS_HOST_MAP (HOST=HOST:PORT[,...]) points a
// host the code names (e.g. a fixed cloud URL) at another server. Both use the service credentials.
using System.Net;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Proxy;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2013_SP1 }
    public enum WellKnownFolderName { Inbox, ArchiveRoot, DeletedItems, Drafts, SentItems, JunkEmail }
    public enum ConflictResolutionMode { NeverOverwrite, AutoResolve, AlwaysOverwrite }
    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }
    public enum LogicalOperator { And, Or }
    public enum BasePropertySet { IdOnly, FirstClassProperties }
    public enum BodyType { HTML, Text }

    public abstract class ExchangeCredentials { }

    public class WebCredentials : ExchangeCredentials
    {
        /// <summary>
        /// The domain is used here only to build the sender address. Login sends only the user and
        /// password, unlike EWS, which passes the domain on to the server as part of the network
        /// credential.
        /// </summary>
        public WebCredentials(string username, string password, string domain = null) { User = username; Password = password; Domain = domain; }
        internal string User { get; }
        internal string Password { get; }
        internal string Domain { get; }
    }

    public class ExchangeService
    {
        /// <summary>
        /// This stub ignores the requested version. The real ExchangeService keeps it as
        /// RequestedServerVersion and sends it with each request.
        /// </summary>
        public ExchangeService(ExchangeVersion requestedServerVersion) { }
        public ExchangeCredentials Credentials { get; set; }
        public Uri Url { get; set; }
        public IWebProxy WebProxy { get; set; }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, SearchFilter searchFilter, ItemView view)
        {
            using var client = Connect();
            var folder = GetFolder(client, parentFolderId);
            folder.Open(FolderAccess.ReadOnly);
            var uids = folder.Search(searchFilter?.ToQuery() ?? MailKit.Search.SearchQuery.All);
            var results = new FindItemsResults<Item>();
            foreach (var uid in uids.Reverse().Take(view.PageSize))
                results.Items.Add(new EmailMessage(this, new ItemId(folder.FullName, uid)));
            client.Disconnect(true);
            return results;
        }

        /// <summary>
        /// Returns nothing in this stub. The real MoveItems returns a collection with one response
        /// per item.
        /// </summary>
        public void MoveItems(IEnumerable<ItemId> itemIds, FolderId destinationFolderId)
        {
            using var client = Connect();
            var target = GetFolder(client, destinationFolderId);
            foreach (var group in itemIds.GroupBy(i => i.Folder).Where(g => g.Key != target.FullName))
            {
                var folder = client.GetFolder(group.Key);
                folder.Open(FolderAccess.ReadWrite);
                folder.MoveTo(group.Select(i => i.Uid).ToList(), target);
            }
            client.Disconnect(true);
        }

        private WebCredentials Login => Credentials as WebCredentials ?? throw new InvalidOperationException("Credentials are not set");

        private static (string Host, int Port) Server(string host, int port)
        {
            foreach (var entry in (Environment.GetEnvironmentVariable("EWS_HOST_MAP") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = entry.Split('=');
                if (pair.Length == 2 && pair[0].Trim().Equals(host, StringComparison.OrdinalIgnoreCase))
                {
                    var target = pair[1].Trim().Split(':');
                    return (target[0], target.Length > 1 ? int.Parse(target[1]) : port);
                }
            }
            return (host, port);
        }

        private void UseProxy(MailService client)
        {
            if (WebProxy is WebProxy proxy && proxy.Address != null)
                client.ProxyClient = new HttpProxyClient(proxy.Address.Host, proxy.Address.Port, proxy.Credentials as NetworkCredential);
        }

        internal ImapClient Connect()
        {
            if (Url == null) throw new InvalidOperationException("The Url property on the ExchangeService object must be set.");
            if (!Url.AbsolutePath.Equals("/EWS/Exchange.asmx", StringComparison.OrdinalIgnoreCase)) throw new InvalidOperationException("The request failed. The remote server returned an error: (404) Not Found.");
            var (host, port) = Server(Url.Host, Url.Port);
            var client = new ImapClient();
            UseProxy(client);
            client.Connect(host, port, SecureSocketOptions.SslOnConnect);
            client.Authenticate(Login.User, Login.Password);
            return client;
        }

        internal void Send(MimeMessage message)
        {
            var setting = Environment.GetEnvironmentVariable("EWS_SMTP_SERVER")
                ?? throw new InvalidOperationException("EWS_SMTP_SERVER (HOST:PORT of the SMTPS server) is not set");
            var parts = setting.Split(':');
            var (host, port) = Server(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 465);
            using var client = new SmtpClient();
            UseProxy(client);
            client.Connect(host, port, SecureSocketOptions.SslOnConnect);
            client.Authenticate(Login.User, Login.Password);
            client.Send(message);
            client.Disconnect(true);
        }

        internal string Sender => Login.User.Contains('@') || string.IsNullOrEmpty(Login.Domain) ? Login.User : Login.User + "@" + Login.Domain;

        internal static IMailFolder GetFolder(ImapClient client, FolderId id)
        {
            if (id.Name == null) return client.GetFolder(id.UniqueId);
            return id.Name.Value switch
            {
                WellKnownFolderName.Inbox => client.Inbox,
                WellKnownFolderName.ArchiveRoot => client.GetFolder(SpecialFolder.Archive),
                WellKnownFolderName.DeletedItems => client.GetFolder(SpecialFolder.Trash),
                WellKnownFolderName.Drafts => client.GetFolder(SpecialFolder.Drafts),
                WellKnownFolderName.SentItems => client.GetFolder(SpecialFolder.Sent),
                WellKnownFolderName.JunkEmail => client.GetFolder(SpecialFolder.Junk),
                _ => throw new NotSupportedException(id.Name.ToString())
            } ?? throw new InvalidOperationException("The server has no folder for " + id.Name);
        }
    }

    public class FolderId
    {
        public FolderId(WellKnownFolderName name) { Name = name; }
        internal FolderId(string uniqueId) { UniqueId = uniqueId; }
        public WellKnownFolderName? Name { get; }
        public string UniqueId { get; }
        public static implicit operator FolderId(WellKnownFolderName name) => new FolderId(name);
    }

    public class Folder
    {
        public FolderId Id { get; private set; }

        /// <summary>
        /// The bound folder carries only an Id, holding the IMAP folder's full name. In EWS a bound
        /// Folder also carries properties such as DisplayName and TotalCount.
        /// </summary>
        public static Folder Bind(ExchangeService service, FolderId id)
        {
            using var client = service.Connect();
            var folder = ExchangeService.GetFolder(client, id);
            client.Disconnect(true);
            return new Folder { Id = new FolderId(folder.FullName) };
        }
    }

    public class ItemView
    {
        public ItemView(int pageSize)
        {
            if (pageSize <= 0) throw new ArgumentException("The value must be greater than 0.", nameof(pageSize));
            PageSize = pageSize;
        }
        public int PageSize { get; }
    }

    public class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        public System.Collections.ObjectModel.Collection<TItem> Items { get; } = new();
        public IEnumerator<TItem> GetEnumerator() => Items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ItemId
    {
        internal ItemId(string folder, UniqueId uid) { Folder = folder; Uid = uid; }
        internal string Folder { get; }
        internal UniqueId Uid { get; }
    }
}
