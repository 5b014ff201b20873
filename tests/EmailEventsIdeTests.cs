/*
 * Checks the mail activities' designer classes: their defaults round trip, and the
 * ConfigureMailAccount and GetEmail assistant dialogs write their fields into the activity's
 * parameters when accepted. Each dialog runs in an AssistantHost whose setup callback adds the
 * variables it can choose from.
 */
using BasicPackageCommonData;
using Bunit;
using CompoundDataModels.Variables;
using EmailEvents.GetEmail;
using Xunit;

namespace BasicPackage.Tests;

public class EmailEventsIdeTests
{
    [Theory]
    [InlineData("ConfigureMailAccountIde.ConfigureMailAccountIde", "ConfigureMailAccount")]
    [InlineData("GetEmailIde.GetEmailIde", "GetEmail")]
    [InlineData("ForwardEmailIde.ForwardEmailIde", "ForwardEmail")]
    [InlineData("GetEmlIde.GetEmlIde", "GetEml")]
    [InlineData("ModifyStateOfMailIde.ModifyStateOfMailIde", "ModifyStateOfMail")]
    [InlineData("ReplyEmailIde.ReplyEmailIde", "ReplyEmail")]
    [InlineData("SaveAttachmentIde.SaveAttachmentIde", "SaveAttachment")]
    [InlineData("SendEmailIde.SendEmailIde", "SendEmail")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string notText = "") =>
        DesignerRoundTrip.CheckFilled($"EmailEventsIde.{type}, EmailEventsIde", eventName, notText);

    /// <summary>
    /// Builds a designer variable whose expanded type is looked up by type name in
    /// VariableTypeDefinitions.
    /// </summary>
    internal static VariableIde Var(string name, string type) =>
        new(new DataModels.Variable { Name = name, ExpandedType = VariableTypeDefinitions.VariableTypes[type], Type = type });

    [Fact]
    public void ConfigureMailAccountAssistantWritesTheAccount()
    {
        var ide = new EmailEventsIde.ConfigureMailAccountIde.ConfigureMailAccountIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(Var("acc", "MailAccountRW")));
        host.Modal.FindAll("select")[0].Change("acc");
        host.Modal.FindAll("select")[1].Change("Read");
        host.Modal.Find("input[placeholder=User]").Change("me@example.com");
        host.Modal.Find("input[placeholder=imapHost]").Change("127.0.0.1");
        host.Modal.Find("input[placeholder=ImapPort]").Change("993");
        host.Accept();

        // The SMTP host was never filled in, so it stays null.
        Assert.Equal(("acc", "Read", "me@example.com", "127.0.0.1", "993", null), ((string)host["VariableName"], (string)host["Action"], (string)host["Username"],
            (string)host["ImapHost"], (string)host["ImapPort"], (string)host["SmtpHost"]));
    }

    // the filters built in the assistant: chosen kind without its list prefix and its key; an unchosen row is dropped
    [Theory]
    [InlineData("LISTFILTER.SUBJECT", "hello", "SUBJECT:hello")]
    [InlineData("LISTFILTER.NOTSEEN", null, "NOTSEEN:")]
    [InlineData("", null, "")]
    public void GetEmailAssistantBuildsTheFilters(string filter, string key, string expected)
    {
        var ide = new EmailEventsIde.GetEmailIde.GetEmailIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(Var("mails", "Mail")));
        // The second tab header of the GetEmail dialog holds the filter rows.
        host.Modal.FindAll(".brk-getemail-tab-header button")[1].Click();
        host.Modal.Find(".lannezo-filter-container select").Change(filter);
        if (key != null) host.Modal.Find(".filter-key input").Change(key);
        host.Accept();

        // The saved filter drops the list prefix of the chosen option, so LISTFILTER.SUBJECT is
        // stored as SUBJECT. With no kind chosen the row is dropped and the list joins to an empty
        // string.
        Assert.Equal(expected, string.Join(",", ((List<EmailFilter>)host["Filters"]).Select(f => $"{f.Filter}:{f.FilterKey}")));
    }

    [Fact]
    public void GetEmailAssistantCancelKeepsTheFilters()
    {
        var ide = new EmailEventsIde.GetEmailIde.GetEmailIde();
        ide.LoadActivityParametersDefault();
        // Filters preset before the dialog opens must survive a Cancel unchanged.
        ide.EventParameters["Filters"].ParameterData = new List<EmailFilter> { new("SUBJECT", "hello") };
        using var host = new AssistantHost(ide);
        host.Cancel();

        Assert.Equal("SUBJECT", ((List<EmailFilter>)host["Filters"]).Single().Filter);
    }
}
