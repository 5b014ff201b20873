// Stand-in for Limilabs.Client.IMAP (Mail.dll, commercial, not served): only the members
// 012_EmailEvents/src/ModifyStateOfMail calls, each handing the work on to MailKit's ImapClient.
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Limilabs.Client.IMAP
{
    public class FolderInfo
    {
        internal FolderInfo(IMailFolder folder) { Folder = folder; Name = folder.FullName; }
        internal IMailFolder Folder { get; }
        public string Name { get; }
    }

    public class CommonFolders
    {
        private readonly List<FolderInfo> _folders;
        public CommonFolders(List<FolderInfo> folders) { _folders = folders; }
        public FolderInfo Trash => _folders.FirstOrDefault(f => f.Folder.Attributes.HasFlag(FolderAttributes.Trash))
            ?? throw new InvalidOperationException("No Trash folder");
        public FolderInfo Archive => _folders.FirstOrDefault(f => f.Folder.Attributes.HasFlag(FolderAttributes.Archive))
            ?? throw new InvalidOperationException("No Archive folder");
    }

    public class Imap : IDisposable
    {
        private readonly ImapClient _client = new ImapClient();
        private IMailFolder _selected;

        public void ConnectSSL(string host) => ConnectSSL(host, 993);
        public void ConnectSSL(string host, int port) => _client.Connect(host, port, SecureSocketOptions.SslOnConnect);
        public void Login(string user, string password) => _client.Authenticate(user, password);

        public void SelectInbox()
        {
            _selected = _client.Inbox;
            _selected.Open(FolderAccess.ReadWrite);
        }

        public List<FolderInfo> GetFolders() =>
            _client.GetFolders(_client.PersonalNamespaces[0]).Select(f => new FolderInfo(f)).ToList();

        public void DeleteMessageByUID(long uid)
        {
            var id = new UniqueId((uint)uid);
            _selected.AddFlags(id, MessageFlags.Deleted, true);
            _selected.Expunge(new[] { id });
        }

        public long? MoveByUID(long uid, FolderInfo folder) =>
            _selected.MoveTo(new UniqueId((uint)uid), folder.Folder)?.Id;

        public void MarkMessageSeenByUID(long uid) => _selected.AddFlags(new UniqueId((uint)uid), MessageFlags.Seen, true);
        public void MarkMessageUnseenByUID(long uid) => _selected.RemoveFlags(new UniqueId((uint)uid), MessageFlags.Seen, true);

        public void Close()
        {
            if (_client.IsConnected) _client.Disconnect(true);
        }

        public void Dispose()
        {
            Close();
            _client.Dispose();
        }
    }
}

// Namespace 012 imports without using any member of it (Mail is in HostSdk).
namespace Limilabs.Mail { public sealed class NamespacePlaceholder { } }
