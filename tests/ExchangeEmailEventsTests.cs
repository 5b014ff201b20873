/*
 * Runs the Exchange mail jobs end to end: each test builds a flow with Flow.Chain from named steps
 * with anonymous parameter objects and runs it with FlowRunner.Run. It then checks the result, the
 * flow variables, and what MailServer finds on the server. Shared step tuples are reused so later
 * steps can read acc, mails and mail written by earlier ones. MailServer.Token gives each test its
 * own subject marker, so tests on the shared server do not match each other's mails.
 */
using Microsoft.Exchange.WebServices.Data;
using MimeKit;
using Robot;
using Xunit;

// Run-time jobs of 014 through stubs/Ews against the servers of stubs/mail/start (EWS Url = the IMAPS server).
public class ExchangeEmailEventsTests
{
    static readonly string U = MailServer.User, P = MailServer.Password, Url = $"https://{MailServer.Host}:{MailServer.Imap}/EWS/Exchange.asmx";
    /// <summary>
    /// The configured account is stored in variable acc, which later steps name by that string
    /// (AccountVariableName or ExchangeAccount).
    /// </summary>
    static readonly (string, object) Account = ("ExchangeConfigureMailAccount", new { User = U, Domain = "", Password = P, Url, VariableName = "acc" });
    /// <summary>
    /// Takes the First item of list mails into mail, the variable the extract, eml and attachment
    /// steps read.
    /// </summary>
    static readonly (string, object) GetFirst = ("ListGet", new { VariableName = "mails", Method = "First", Output = "mail" });

    /// <summary>
    /// Values already set in the environment are kept, so the outer runner's settings win over
    /// these defaults.
    /// </summary>
    static ExchangeEmailEventsTests()
    {
        // Settings tests/run gives; the same defaults here so the class also runs alone.
        if (Environment.GetEnvironmentVariable("EWS_SMTP_SERVER") == null) Environment.SetEnvironmentVariable("EWS_SMTP_SERVER", $"{MailServer.Host}:{MailServer.Smtp}");
        if (Environment.GetEnvironmentVariable("EWS_HOST_MAP") == null) Environment.SetEnvironmentVariable("EWS_HOST_MAP", $"outlook.office365.com={MailServer.Host}:{MailServer.Imap}");
    }

    /// <summary>
    /// The account variable is named only when neither password nor securePassword is given;
    /// otherwise the step authenticates with User and the given password instead of acc. Four
    /// filters are combined: the subject key, sender U, not yet seen, and today's date as
    /// yyyy-MM-dd. At most 5 messages are requested.
    /// </summary>
    static (string, object) GetEmail(string token, string password = null, string securePassword = null) => ("ExchangeGetEmail", new
    {
        AccountVariableName = password == null && securePassword == null ? "acc" : null, User = U, Password = password, SecurePassword = securePassword, Url, NumberOfMessages = "5", VariableName = "mails",
        Filters = new[] { new { Filter = "SUBJECT", FilterKey = token }, new { Filter = "FROM", FilterKey = U }, new { Filter = "NOTSEEN", FilterKey = "" }, new { Filter = "DATE", FilterKey = DateTime.Today.ToString("yyyy-MM-dd") } }
    });

    [Fact]
    public void ExchangeConfigureMailAccountThenExchangeEmailSendDeliversHtmlAttachmentCcAndBcc()
    {
        // A fresh temp folder holds the attachment, so its file name is exactly a.txt.
        string token = MailServer.Token(), file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "a.txt");
        File.WriteAllText(file, "attached\n");
        // ccs holds cc@localhost for CcList and bccs holds U for CcoList. Both lists exist before
        // the account step runs.
        var r = FlowRunner.Run(Flow.Chain(new[] { MailServer.List("ccs", "cc@localhost"), MailServer.List("bccs", U) }, Account,
            ("ExchangeEmailSend", new { ExchangeAccount = "acc", To = "nobody@localhost", Subject = token, Body = "<p>Hi</p>", AttachmentPath = new[] { file }, CcList = "ccs", CcoList = "bccs" })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("ExchangeMailAccount", r.Var("acc").ExpandedType.Name);
        var m = Assert.Single(MailServer.Find(token)).Message;
        Assert.Equal(U, m.From.Mailboxes.Single().Address);
        Assert.Equal("nobody@localhost", m.To.Mailboxes.Single().Address);
        Assert.Equal("cc@localhost", m.Cc.Mailboxes.Single().Address);
        Assert.Contains("<p>Hi</p>", m.HtmlBody);
        Assert.Equal("a.txt", m.Attachments.Single().ContentDisposition.FileName);
        // The attachment is decoded out of its transfer encoding so the bytes, trailing newline
        // included, compare exactly.
        using var bytes = new MemoryStream();
        ((MimePart)m.Attachments.Single()).Content.DecodeTo(bytes);
        Assert.Equal("attached\n"u8.ToArray(), bytes.ToArray());
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public void ExchangeGetEmailFiltersSubjectFromUnreadDate(bool match, bool securePassword)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // pw holds the password encrypted with StringExtensions.Encrypt and is used only when
        // securePassword is true. subj holds the seeded token on a match and a fresh, unrelated
        // token otherwise. GetEmail refers to it as {subj}.
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("pw", "String", Extensions.StringExtensions.Encrypt(P)), Flow.Var("subj", "String", match ? token : MailServer.Token()) },
            Account, GetEmail("{subj}", null, securePassword ? "pw" : null)));

        Assert.False(r.Failed, r.Output);
        var mails = (List<EmailMessage>)r.Var("mails").Value;
        // A non-matching subject must give an empty list, not a failed run.
        Assert.Equal(match ? 1 : 0, mails.Count);
        if (match) Assert.Equal(token, mails[0].Subject);
    }

    [Fact]
    public void ExchangeGetEmailOnTheServersBaseUrlTakesNotAnsweredAndSkipsAFromFilterWithNoKey()
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // Two mails share the token, and the first one found is flagged Answered over IMAP, so
        // NOTANSWERED must leave exactly one.
        MailServer.Seed(token);
        using (var client = new MailKit.Net.Imap.ImapClient())
        {
            client.Connect(MailServer.Host, MailServer.Imap, MailKit.Security.SecureSocketOptions.SslOnConnect);
            client.Authenticate(U, P);
            client.Inbox.Open(MailKit.FolderAccess.ReadWrite);
            client.Inbox.Store(client.Inbox.Search(MailKit.Search.SearchQuery.SubjectContains(token))[0], new MailKit.StoreFlagsRequest(MailKit.StoreAction.Add, MailKit.MessageFlags.Answered));
        }
        // Url is the bare server base without the EWS path, and the FROM filter has an empty key.
        var r = FlowRunner.Run(Flow.Chain(null, ("ExchangeGetEmail", new
        {
            User = U, Password = P, Url = $"https://{MailServer.Host}:{MailServer.Imap}", NumberOfMessages = "5", VariableName = "mails",
            Filters = new[] { new { Filter = "SUBJECT", FilterKey = token }, new { Filter = "FROM", FilterKey = "" }, new { Filter = "NOTANSWERED", FilterKey = "" } }
        })));

        Assert.False(r.Failed, r.Output);
        Assert.Single((List<EmailMessage>)r.Var("mails").Value);
    }

    [Theory]
    [InlineData("ExchangeGetEmail")]
    [InlineData("ExchangeEmailSend")]
    public void WrongPasswordFails(string job)
    {
        // In both jobs the wrong password is passed inline rather than through acc, and the
        // failing step must be the job itself.
        var r = FlowRunner.Run(Flow.Chain(null, job == "ExchangeGetEmail" ? GetEmail("x", "wrong")
            : (job, new { User = U, Password = "wrong", Url, To = U, Subject = "x", Body = "x" })));
        Assert.True(r.Failed);
        Assert.Equal(job, r.Steps[^1].EventName);
    }

    [Fact]
    public void ExchangeExtractFromMailPutsMailPartsIntoVariables()
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        var r = FlowRunner.Run(Flow.Chain(null, Account, GetEmail(token), GetFirst,
            ("ExchangeExtractFromMail", new { MailVariable = "mail", SubjectVariable = "s", FromVariable = "f", ToVariable = "t", CCVariable = "cc", AttachmentName = "att", BodyVariable = "b", FlagHTML = true })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal(token, r.Var("s").Value);
        Assert.Equal(U, r.Var("f").Value);
        Assert.Equal(U, r.Var("t").Value);
        Assert.Equal(new List<string> { "cc@localhost" }, r.Var("cc").Value);
        Assert.Equal(new List<string> { "a.txt" }, r.Var("att").Value);
        Assert.Contains("<b>hello</b>", (string)r.Var("b").Value);
    }

    [Theory]
    [InlineData("ExchangeExtractFromMail", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExchangeGetEml", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExchangeSaveAttachment", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExchangeSaveFromMail", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExchangeExtractFromMail", "Mail_ExceptionNoOutputSelected")]
    public void MailVariableMissingOrNoOutputSelectedFails(string job, string error)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // The missing-variable rows point MailVariable at nomail, which no step creates. The
        // output row keeps mail but names no output variable.
        var r = FlowRunner.Run(Flow.Chain(null, Account, GetEmail(token), GetFirst, (job, new { MailVariable = error.Contains("Variable") ? "nomail" : "mail", DownloadPathEml = "x", DownloadPathAttachment = "x" })));

        Assert.True(r.Failed);
        Assert.Equal(job, r.Steps[^1].EventName);
        // The message is cut at " nomail" because the missing-variable messages go on with the
        // variable name. The no-output message has no such text and is compared whole.
        Assert.Equal(Translator.Localization.Translate(error, "BasicPackageTranslator"), r.Steps[^1].Result.Exception.Message.Split(" nomail")[0]);
    }

    [Fact]
    public void ExchangeGetEmlSaveAttachmentAndSaveFromMailWriteFiles()
    {
        string token = MailServer.Token();
        // Four separate temp folders keep each job's output apart; ExchangeSaveFromMail gets one
        // for the attachment and one for the .eml.
        string[] dirs = Enumerable.Range(0, 4).Select(_ => Directory.CreateTempSubdirectory().FullName).ToArray();
        MailServer.Seed(token);
        var r = FlowRunner.Run(Flow.Chain(null, Account, GetEmail(token), GetFirst,
            ("ExchangeSaveAttachment", new { MailVariable = "mail", DownloadPathAttachment = dirs[0] }),
            ("ExchangeGetEml", new { MailVariable = "mail", DownloadPathEml = dirs[1] }),
            ("ExchangeSaveFromMail", new { MailVariable = "mail", DownloadPathAttachment = dirs[2], DownloadPathEml = dirs[3] })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("attached", File.ReadAllText(Path.Combine(dirs[0], "a.txt")));
        // The .eml is named after the subject, so loading token + ".eml" checks both the file name
        // and its content.
        Assert.Equal(token, MimeMessage.Load(Path.Combine(dirs[1], token + ".eml")).Subject);
        Assert.Equal("attached", File.ReadAllText(Path.Combine(dirs[2], "a.txt")));
        Assert.Equal(token, MimeMessage.Load(Path.Combine(dirs[3], token + ".eml")).Subject);
    }

    [Fact]
    public void ExchangeGetEmlAndSaveFromMailSaveAMailWhoseSubjectHasASlash()
    {
        string token = MailServer.Token();
        string[] dirs = { Directory.CreateTempSubdirectory().FullName, Directory.CreateTempSubdirectory().FullName };
        // The subject token/x must give the file name token_x.eml in both folders, with the slash
        // replaced by an underscore.
        MailServer.Seed(token + "/x");
        var r = FlowRunner.Run(Flow.Chain(null, Account, GetEmail(token), GetFirst, ("ExchangeGetEml", new { MailVariable = "mail", DownloadPathEml = dirs[0] }),
            ("ExchangeSaveFromMail", new { MailVariable = "mail", DownloadPathEml = dirs[1] })));

        Assert.False(r.Failed, r.Output);
        Assert.All(dirs, d => Assert.True(File.Exists(Path.Combine(d, token + "_x.eml"))));
    }

    [Theory]
    [InlineData("READ", "INBOX", true)]
    [InlineData("READ,UNSEEN", "INBOX", false)]
    [InlineData("DELETE", "Trash", false)]
    [InlineData("ARCHIVE", "Archive", false)]
    public void ExchangeModifyStateOfMailChangesTheMailsOnTheServer(string actions, string folder, bool seen)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        var steps = new List<(string, object)> { Account, GetEmail(token) };
        // Each comma-separated action becomes its own step on the whole mails list, run in order.
        // READ,UNSEEN therefore ends unseen in INBOX.
        steps.AddRange(actions.Split(',').Select(a => ("ExchangeModifyStateOfMail", (object)new { MailVariable = "mails", Action = a })));
        var r = FlowRunner.Run(Flow.Chain(null, steps.ToArray()));

        Assert.False(r.Failed, r.Output);
        var found = Assert.Single(MailServer.Find(token));
        Assert.Equal(folder, found.Folder);
        Assert.Equal(seen, found.Seen);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ExchangeEmailReadReadsFilteredMailsAndMovesThemOrTakesFalseExit(bool match)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // ExchangeEmailRead takes its own credentials, with _Password encrypted. On a match it
        // stores the mails and moves them to JunkEmail, which the server lists as Junk. With no
        // match it reports Success false, goes to IdNextActivityFalse, and leaves the mail in
        // INBOX.
        var r = FlowRunner.Run(Flow.Chain(null, ("ExchangeEmailRead", new
        {
            User = U, _Password = Extensions.StringExtensions.Encrypt(P), Domain = "", TypeFilter = "SUBJECT", ValueFilter = match ? token : MailServer.Token(),
            MailFolder = "Inbox", ResponseVariable = "mails", MoveTo = "JunkEmail", IdNextActivityFalse = Flow.Id(99)
        })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal(match, r.Steps[0].Result.Success);
        // NextActivity is null on the success path and the False-exit id otherwise.
        Assert.Equal(match ? null : Flow.Id(99), r.Steps[0].Result.NextActivity?.ToString());
        Assert.Equal(match ? token : null, ((List<EmailMessage>)r.Var("mails").Value).SingleOrDefault()?.Subject);
        Assert.Equal(match ? "Junk" : "INBOX", Assert.Single(MailServer.Find(token)).Folder);
    }

    [Fact]
    public void ExchangeEmailReadMovesToTheArchiveByDefault()
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // No MoveTo is given, and the matched mail must end in Archive.
        var r = FlowRunner.Run(Flow.Chain(null, ("ExchangeEmailRead", new
        {
            User = U, _Password = Extensions.StringExtensions.Encrypt(P), Domain = "", TypeFilter = "SUBJECT", ValueFilter = token, MailFolder = "Inbox", ResponseVariable = "mails"
        })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("Archive", Assert.Single(MailServer.Find(token)).Folder);
    }
}
