/*
 * Runs the mail activities against live IMAPS and SMTPS servers using the MailServer helper.
 * MailServer seeds test mails over SMTP and reads back over IMAP which mails exist, in which
 * folder, and whether they are flagged \Seen. Each test stamps its mails with a fresh token as the
 * subject, so tests sharing one account only see their own mail. Flows are built with Flow.Chain,
 * and GetEmail followed by ListGet First leaves the found message in the mail variable for the
 * later steps.
 */
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using MimeKit;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;

// Run-time jobs of 012 against the servers of stubs/mail/start (running, settings from the same environment variables).
public class EmailEventsTests
{
    static readonly string H = MailServer.Host, U = MailServer.User, P = MailServer.Password;
    /// <summary>
    /// IMAP connection settings shared by the GetEmail steps; Merge can override single fields such
    /// as the password.
    /// </summary>
    static readonly object Imap = new { IMAPHost = H, IMAPPort = MailServer.Imap.ToString(), User = U, Password = P };
    static readonly (string, object) GetFirst = ("ListGet", new { VariableName = "mails", Method = "First", Output = "mail" });
    /// <summary>
    /// Only unread mail from the test account, with this token as subject and dated today, is
    /// fetched into mails; when nothing matches, the False exit points to Id(99).
    /// </summary>
    static (string, object) GetEmail(string token, object account = null) => ("GetEmail", Merge(account ?? Imap, new
    {
        VariableName = "mails", NumberEmails = "", IdNextActivityFalse = Flow.Id(99),
        Filters = new[] { new { Filter = "NOTSEEN", FilterKey = "" }, new { Filter = "SUBJECT", FilterKey = token }, new { Filter = "FROM", FilterKey = U }, new { Filter = "DATE", FilterKey = DateTime.Today.ToString("yyyy-MM-dd") } }
    }));

    /// <summary>
    /// b's properties are merged over a's, so GetEmail's fields win over the account settings given
    /// as a.
    /// </summary>
    static object Merge(object a, object b) { var j = JObject.FromObject(a); j.Merge(JObject.FromObject(b)); return j; }

    [Fact]
    public void ConfigureMailAccountThenSendEmailDeliversHtmlAttachmentCcAndBcc()
    {
        string token = MailServer.Token(), file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "a.txt");
        File.WriteAllText(file, "attached");
        // To is an address outside the test account, and the account only receives the mail
        // through the Bcc list. That is why Find sees exactly one copy, while the Cc header still
        // shows cc@localhost.
        var r = FlowRunner.Run(Flow.Chain(new[] { MailServer.List("ccs", "cc@localhost"), MailServer.List("bccs", U) },
            ("ConfigureMailAccount", new { ImapHost = H, SmtpHost = H, ImapPort = MailServer.Imap.ToString(), SmtpPort = MailServer.Smtp.ToString(), Username = U, Password = P, VariableName = "acc", Action = "ReadWrite" }),
            ("SendEmail", new { AccountVariableName = "acc", FromName = "Robot", To = "nobody@localhost", Subject = token, Body = "<p class=\"ql-align-center\">Hi</p>", AttachmentPath = new[] { file }, CcList = "ccs", CcoList = "bccs" })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("MailAccountRW", r.Var("acc").ExpandedType.Name);
        var m = Assert.Single(MailServer.Find(token)).Message;
        Assert.Equal("nobody@localhost", m.To.Mailboxes.Single().Address);
        Assert.Equal("cc@localhost", m.Cc.Mailboxes.Single().Address);
        // The editor's centre-alignment class in the body is expected to reach the sent HTML as an
        // inline text-align style.
        Assert.Contains("text-align:center", m.HtmlBody);
        Assert.Equal("a.txt", m.Attachments.Single().ContentDisposition.FileName);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GetEmailFiltersUnreadSubjectFromDateIntoMailListOrTakesFalseExit(bool match)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // With no match a second fresh token is used as the filter, so no mail can match and the
        // step takes the False exit.
        var r = FlowRunner.Run(Flow.Chain(null, GetEmail(match ? token : MailServer.Token())));

        Assert.False(r.Failed, r.Output);
        Assert.Equal(match, r.Steps[0].Result.Success);
        // On a match NextActivity is null because GetEmail is the only step; otherwise it is the
        // configured False exit Id(99).
        Assert.Equal(match ? null : Flow.Id(99), r.Steps[0].Result.NextActivity?.ToString());
        Assert.Equal(match ? 1 : 0, ((List<MimeMessage>)r.Var("mails").Value).Count);
    }

    // run again with other settings, the account variable takes them, and the new type
    [Fact]
    public void ConfigureMailAccountRunAgainUpdatesTheAccount()
    {
        var r = FlowRunner.Run(Flow.Chain(null,
            ("ConfigureMailAccount", new { ImapHost = "old", ImapPort = "1", Username = U, Password = P, VariableName = "acc", Action = "Read" }),
            ("ConfigureMailAccount", new { ImapHost = H, SmtpHost = H, ImapPort = "2", SmtpPort = "3", Username = U, Password = P, VariableName = "acc", Action = "ReadWrite" })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("MailAccountRW", r.Var("acc").ExpandedType.Name);
        var account = (BasicPackageCommonData.MailAccount)r.Var("acc").Value;
        // Port strings are parsed to numbers, and the second run's values replace the first's.
        Assert.Equal((H, 2, 3), (account.ImapHost, account.ImapPort, account.SmtpPort));
    }

    [Fact]
    public void GetEmailWithADateFilterThatIsNoDateFails()
    {
        // The DATE filter key must parse as a date, so "no date" fails the step.
        var r = FlowRunner.Run(Flow.Chain(null, ("GetEmail", Merge(Imap, new { VariableName = "mails", NumberEmails = "", Filters = new[] { new { Filter = "DATE", FilterKey = "no date" } } }))));
        Assert.True(r.Failed);
    }

    [Theory]
    [InlineData("GetEmail")]
    [InlineData("SendEmail", "wrong", "robot@localhost")]
    [InlineData("SendEmail", null, "")]
    public void WrongPasswordOrNoRecipientFails(string job, string password = "wrong", string to = null)
    {
        // GetEmail and SendEmail with a wrong password fail, and so does SendEmail with the right
        // password (null falls back to P) but an empty To. The failure must come from the last
        // step, the job itself.
        var r = FlowRunner.Run(Flow.Chain(null, job == "GetEmail" ? GetEmail("x", Merge(Imap, new { Password = "wrong" }))
            : ("SendEmail", new { SmtpHost = H, SmtpPort = MailServer.Smtp.ToString(), Username = U, Password = password ?? P, To = to, Subject = "x", Body = "x" })));
        Assert.True(r.Failed);
        Assert.Equal(job, r.Steps[^1].EventName);
    }

    [Theory]
    [InlineData("ExtractFromMail")]
    [InlineData("ExtractDataFromMail")]
    public void ExtractPutsMailPartsIntoVariables(string job)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        var r = FlowRunner.Run(Flow.Chain(null, GetEmail(token), GetFirst,
            (job, new { MailVariable = "mail", SubjectVariable = "s", FromVariable = "f", ToVariable = "t", CCVariable = "cc", BCCVariable = "bcc", AttachmentName = "att", BodyVariable = "b", FlagHTML = true })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal(token, r.Var("s").Value);
        Assert.Equal(U, r.Var("f").Value);
        Assert.Equal(new List<string> { "cc@localhost" }, r.Var("cc").Value);
        Assert.Equal(new List<string> { "a.txt" }, r.Var("att").Value);
        Assert.Contains("<b>hello</b>", (string)r.Var("b").Value);
    }

    [Theory]
    [InlineData("ExtractFromMail", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExtractDataFromMail", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("SaveAttachment", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("GetEml", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("SaveFromMail", "Mail_ExceptionMailVariableDoesntExist")]
    [InlineData("ExtractFromMail", "Mail_ExceptionNoOutputSelected")]
    [InlineData("ExtractDataFromMail", "Mail_ExceptionNoOutputSelected")]
    public void MailVariableMissingOrNoOutputSelectedFails(string job, string error)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        bool missing = error.Contains("Variable");
        // Error keys containing "Variable" point the step at a mail variable that does not exist;
        // the other keys use the real mail with no outputs chosen.
        var r = FlowRunner.Run(Flow.Chain(null, GetEmail(token), GetFirst, (job, new { MailVariable = missing ? "nomail" : "mail", DownloadPathEml = "x", DownloadPathAttachment = "x" })));

        Assert.True(r.Failed);
        Assert.Equal(job, r.Steps[^1].EventName);
        // A missing-variable message is the translated text followed by " nomail", so splitting
        // there leaves the translation; the no-output message has no such suffix and is compared
        // whole.
        Assert.Equal(Translator.Localization.Translate(error, "BasicPackageTranslator"), r.Steps[^1].Result.Exception.Message.Split(" nomail")[0]);
    }

    [Fact]
    public void SaveAttachmentGetEmlAndSaveFromMailWriteFiles()
    {
        string token = MailServer.Token();
        // Four separate folders, so each save can be checked on its own.
        string[] dirs = Enumerable.Range(0, 4).Select(_ => Directory.CreateTempSubdirectory().FullName).ToArray();
        MailServer.Seed(token);
        var r = FlowRunner.Run(Flow.Chain(null, GetEmail(token), GetFirst,
            ("SaveAttachment", new { MailVariable = "mail", DownloadPathAttachment = dirs[0] }),
            ("GetEml", new { MailVariable = "mail", DownloadPathEml = dirs[1] }),
            ("SaveFromMail", new { MailVariable = "mail", DownloadPathAttachment = dirs[2], DownloadPathEml = dirs[3] })));

        Assert.False(r.Failed, r.Output);
        Assert.Equal("attached", File.ReadAllText(Path.Combine(dirs[0], "a.txt")));
        // The .eml file is named after the mail's subject, here the token.
        Assert.Equal(token, MimeMessage.Load(Path.Combine(dirs[1], token + ".eml")).Subject);
        Assert.Equal("attached", File.ReadAllText(Path.Combine(dirs[2], "a.txt")));
        Assert.Equal(token, MimeMessage.Load(Path.Combine(dirs[3], token + ".eml")).Subject);
    }

    [Theory]
    [InlineData("READ", "INBOX", true)]
    [InlineData("READ,UNSEEN", "INBOX", false)]
    [InlineData("DELETE", "Trash", false)]
    [InlineData("ARCHIVE", "Archive", false)]
    public void ModifyStateOfMailChangesTheMailOnTheServer(string actions, string folder, bool seen)
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        var steps = new List<(string, object)> { GetEmail(token), GetFirst };
        // The actions run as separate ModifyStateOfMail steps in order, so READ then UNSEEN leaves
        // the mail not seen.
        steps.AddRange(actions.Split(',').Select(a => ("ModifyStateOfMail", (object)new { MailVariable = "mail", Action = a })));
        var r = FlowRunner.Run(Flow.Chain(null, steps.ToArray()));

        Assert.False(r.Failed, r.Output);
        var found = MailServer.Find(token);
        // If no copy is found, SingleOrDefault gives a default tuple whose null folder fails the
        // assertion.
        Assert.Equal(folder, found.SingleOrDefault().Folder);
        Assert.Equal(seen, found.SingleOrDefault().Seen);
    }

    [Theory]
    [InlineData("ReplyEmail", "Re:", true)]
    [InlineData("ReplyEmail", "Re:", false)]
    [InlineData("ForwardEmail", "FW: ", true)]
    [InlineData("ForwardEmail", "FW: ", false)]
    public void ReplyAndForwardSendTheAnswer(string job, string prefix, bool html)
    {
        string token = MailServer.Token();
        MailServer.Seed(token, html);
        // "{who}" in the body resolves to the who variable. Plain-text and HTML originals are both
        // covered.
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("who", "String", "Ana") }, GetEmail(token), GetFirst,
            (job, new { SMTPHost = H, SMTPPort = MailServer.Smtp.ToString(), User = U, Password = P, Body = "answer {who}", EmailToReply = "mail" })));

        Assert.False(r.Failed, r.Output);
        // The answer's subject is the prefix plus the token, "Re:" with no space and "FW: " with
        // one. Its HTML body holds the new text and the original "hello".
        var answer = Assert.Single(MailServer.Find(prefix + token)).Message;
        Assert.Contains("answer Ana", answer.HtmlBody);
        Assert.Contains("hello", answer.HtmlBody);
    }

    [Fact]
    public void ReplyEmailThatSendsNothingFails()
    {
        string token = MailServer.Token();
        MailServer.Seed(token);
        // An attachment path that does not exist makes the reply fail, and no Re: mail may reach
        // the server.
        var r = FlowRunner.Run(Flow.Chain(null, GetEmail(token), GetFirst,
            ("ReplyEmail", new { SMTPHost = H, SMTPPort = MailServer.Smtp.ToString(), User = U, Password = P, Body = "x", EmailToReply = "mail", AttachmentPath = new[] { "no-such-file.txt" } })));

        Assert.True(r.Failed);
        Assert.Equal("ReplyEmail", r.Steps[^1].EventName);
        Assert.Empty(MailServer.Find("Re:" + token));
    }

    [Theory]
    [InlineData("SEND", "")]
    [InlineData("FORWARD", "FW: ")]
    [InlineData("REPLY", "Re:")]
    public void LegacySendEventSendsForwardsAndReplies(string action, string prefix)
    {
        string token = MailServer.Token();
        // SEND needs no seeded mail; FORWARD and REPLY find the seeded mail through the SUBJECT
        // filter, whose key "{subj}" resolves to the token.
        if (action != "SEND") MailServer.Seed(token);
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("who", "String", "Ana"), Flow.Var("subj", "String", token) }, ("Send", new
        {
            IMAPHost = H, IMAPPort = MailServer.Imap.ToString(), SMTPHost = H, SMTPPort = MailServer.Smtp.ToString(), User = U, Password = P,
            Action = action, Filter = "SUBJECT", FilterKey = "{subj}", NumberEmails = "1", To = U, FromName = "Robot", Subject = token, Body = "legacy {who}"
        })));

        Assert.False(r.Failed, r.Output);
        Assert.Contains("legacy Ana", Assert.Single(MailServer.Find(prefix + token)).Message.HtmlBody);
    }
}

/// <summary>Test helper: the local mail servers of stubs/mail (same environment variables and defaults).</summary>
static class MailServer
{
    public const string Host = "127.0.0.1";
    /// <summary>
    /// Ports and account come from environment variables, with a default for each when unset.
    /// </summary>
    public static readonly int Imap = int.Parse(Environment.GetEnvironmentVariable("MAIL_IMAPS_PORT") ?? "993");
    public static readonly int Smtp = int.Parse(Environment.GetEnvironmentVariable("MAIL_SMTPS_PORT") ?? "465");
    public static readonly string User = Environment.GetEnvironmentVariable("MAIL_USER") ?? "robot@localhost";
    public static readonly string Password = Environment.GetEnvironmentVariable("MAIL_PASSWORD") ?? "secret";

    /// <summary>
    /// "T" followed by 12 hex digits of a new Guid gives a subject no other test uses.
    /// </summary>
    public static string Token() => "T" + Guid.NewGuid().ToString("N")[..12];
    /// <summary>
    /// A String list variable for Flow.Chain, used for the Cc and Bcc lists.
    /// </summary>
    public static object List(string name, params string[] values) => new { Name = name, Type = "String", IsList = true, Value = values };

    /// <summary>Sends an HTML mail with a Cc and an attachment to the test account.</summary>
    public static void Seed(string subject, bool html = true)
    {
        // The body is HTML or plain text, and both carry the attachment a.txt holding "attached"
        // that the save tests read back.
        var builder = html ? new BodyBuilder { HtmlBody = "<p><b>hello</b></p>" } : new BodyBuilder { TextBody = "hello" };
        builder.Attachments.Add("a.txt", System.Text.Encoding.UTF8.GetBytes("attached"));
        var m = new MimeMessage { Subject = subject, Body = builder.ToMessageBody() };
        m.From.Add(MailboxAddress.Parse(User));
        m.To.Add(MailboxAddress.Parse(User));
        m.Cc.Add(MailboxAddress.Parse("cc@localhost"));
        using var client = new SmtpClient();
        // SslOnConnect because both ports default to implicit-TLS ports.
        client.Connect(Host, Smtp, SecureSocketOptions.SslOnConnect);
        client.Authenticate(User, Password);
        client.Send(m);
        client.Disconnect(true);
    }

    /// <summary>Every mail of the test account whose subject is the given one, with its folder and \Seen flag.</summary>
    public static List<(string Folder, MimeMessage Message, bool Seen)> Find(string subject)
    {
        using var client = new ImapClient();
        client.Connect(Host, Imap, SecureSocketOptions.SslOnConnect);
        client.Authenticate(User, Password);
        var found = new List<(string, MimeMessage, bool)>();
        // Every folder of the first personal namespace is searched, so moved mails are found in
        // Trash or Archive.
        foreach (var folder in client.GetFolders(client.PersonalNamespaces[0]))
        {
            // Read-only access keeps fetching the message from setting \Seen, so the Seen flag
            // reported is the one the activities left.
            folder.Open(FolderAccess.ReadOnly);
            // The server search matches substrings, so searching the token also finds "Re:"+token.
            // The exact subject comparison drops those.
            foreach (var s in folder.Fetch(folder.Search(SearchQuery.SubjectContains(subject)), MessageSummaryItems.Flags | MessageSummaryItems.Envelope))
                if (s.Envelope.Subject == subject)
                    found.Add((folder.FullName, folder.GetMessage(s.UniqueId), s.Flags.Value.HasFlag(MessageFlags.Seen)));
        }
        client.Disconnect(true);
        return found;
    }
}
