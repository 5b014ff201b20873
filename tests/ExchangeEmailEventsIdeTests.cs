/*
 * Checks the designer side of the Exchange mail activities with bUnit. Each designer class must
 * load its defaults and save them back under the run-time event name. The account and get-email
 * assistants are then driven through their modal: the test builds the designer object, loads
 * defaults, may seed parameters or a typed variable, and opens it in an AssistantHost. It changes
 * inputs found by CSS selectors, accepts or cancels, and reads the saved parameter values back
 * through the host's indexer.
 */
using Bunit;
using ExchangeEmailEvents.ExchangeGetEmail;
using Xunit;

namespace BasicPackage.Tests;

public class ExchangeEmailEventsIdeTests
{
    /// <summary>
    /// Each row pairs a designer type, named relative to the ExchangeEmailEventsIde namespace and
    /// assembly, with the event name it must save under. No row sets notText, so CheckFilled always
    /// receives an empty string.
    /// </summary>
    [Theory]
    [InlineData("ExchangeConfigureMailAccountIde.ExchangeConfigureMailAccountIde", "ExchangeConfigureMailAccount")]
    [InlineData("ExchangeExtractFromMailIde.ExchangeExtractFromMailIde", "ExchangeExtractFromMail")]
    [InlineData("ExchangeGetEmailIde.ExchangeGetEmailIde", "ExchangeGetEmail")]
    [InlineData("ExchangeGetEmlIde.ExchangeGetEmlIde", "ExchangeGetEml")]
    [InlineData("ExchangeModifyStateOfMailIde.ExchangeModifyStateOfMailIde", "ExchangeModifyStateOfMail")]
    [InlineData("ExchangeSaveAttachmentIde.ExchangeSaveAttachmentIde", "ExchangeSaveAttachment")]
    [InlineData("ExchangeSendIde.ExchangeSendIde", "ExchangeEmailSend")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string notText = "") =>
        DesignerRoundTrip.CheckFilled($"ExchangeEmailEventsIde.{type}, ExchangeEmailEventsIde", eventName, notText);

    [Fact]
    public void ExchangeConfigureMailAccountAssistantWritesTheAccount()
    {
        var ide = new ExchangeEmailEventsIde.ExchangeConfigureMailAccountIde.ExchangeConfigureMailAccountIde();
        ide.LoadActivityParametersDefault();
        // The ExchangeMailAccount-typed variable ex is added before the modal opens so the select
        // can offer it, and Change("ex") picks it by value.
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(EmailEventsIdeTests.Var("ex", "ExchangeMailAccount")));
        host.Modal.Find("select").Change("ex");
        host.Modal.Find("input[placeholder=User]").Change("me");
        host.Modal.Find("input[placeholder=Domain]").Change("example.com");
        host.Modal.Find("input[placeholder=Url]").Change("https://127.0.0.1/ews");
        host.Modal.Find("input[placeholder=Password]").Change("pw");
        host.Accept();

        Assert.Equal(("ex", "me", "example.com", "https://127.0.0.1/ews", "pw"), ((string)host["VariableName"], (string)host["User"], (string)host["Domain"],
            (string)host["Url"], (string)host["Password"]));
    }

    [Fact]
    public void ExchangeConfigureMailAccountAssistantKeepsTheTypedAccount()
    {
        var ide = new ExchangeEmailEventsIde.ExchangeConfigureMailAccountIde.ExchangeConfigureMailAccountIde();
        ide.LoadActivityParametersDefault();
        // User and Url are set before the host is built, and nothing is typed in the modal. The
        // assert therefore shows that Accept writes back the values the assistant loaded.
        ide.EventParameters["User"].ParameterData = "me";
        ide.EventParameters["Url"].ParameterData = "https://127.0.0.1/ews";
        using var host = new AssistantHost(ide);
        host.Accept();

        Assert.Equal(("me", "https://127.0.0.1/ews"), ((string)host["User"], (string)host["Url"]));
    }

    [Fact]
    public void ExchangeGetEmailAssistantWritesTheUrl()
    {
        var ide = new ExchangeEmailEventsIde.ExchangeGetEmailIde.ExchangeGetEmailIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide);
        host.Modal.Find("input[placeholder=Url]").Change("https://127.0.0.1/ews");
        host.Accept();

        Assert.Equal("https://127.0.0.1/ews", (string)host["Url"]);
    }

    /// <summary>
    /// The first row selects LISTFILTER.FROM and types boss, giving one filter that joins as
    /// FROM:boss. The second row selects the empty option and, with key null, leaves the key input
    /// alone, so the joined list must be empty.
    /// </summary>
    [Theory]
    [InlineData("LISTFILTER.FROM", "boss", "FROM:boss")]
    [InlineData("", null, "")]
    public void ExchangeGetEmailAssistantBuildsTheFilters(string filter, string key, string expected)
    {
        var ide = new ExchangeEmailEventsIde.ExchangeGetEmailIde.ExchangeGetEmailIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(EmailEventsIdeTests.Var("mails", "Mail")));
        // The filters sit on the second tab, so #tab2 is clicked before the filter select is
        // looked up.
        host.Modal.Find("#tab2").Click();
        host.Modal.Find(".brk-filter-container select").Change(filter);
        if (key != null) host.Modal.Find(".brk-filter-container .filter-key input").Change(key);
        host.Accept();

        Assert.Equal(expected, string.Join(",", ((List<ExchangeEmailFilter>)host["Filters"]).Select(f => $"{f.Filter}:{f.FilterKey}")));
    }

    [Fact]
    public void ExchangeGetEmailAssistantCancelKeepsTheFilters()
    {
        var ide = new ExchangeEmailEventsIde.ExchangeGetEmailIde.ExchangeGetEmailIde();
        ide.LoadActivityParametersDefault();
        // A FROM filter is seeded and the modal is dismissed with Cancel, so the saved list must
        // still hold that filter.
        ide.EventParameters["Filters"].ParameterData = new List<ExchangeEmailFilter> { new("FROM", "boss") };
        using var host = new AssistantHost(ide);
        host.Cancel();

        Assert.Equal("FROM", ((List<ExchangeEmailFilter>)host["Filters"]).Single().Filter);
    }
}
