/*
 * Checks the designer classes of the web activities: their defaults load and save back, and their
 * assistants write the chosen fields on Accept. Open wraps a designer in an AssistantHost whose
 * data gets a BrowserData variable "b" set to Chrome, so the variable selects can offer it.
 * Defaults creates a designer with default parameters. The tests drive the modal through CSS
 * selectors and read the results through the host indexer.
 */
using BasicPackageCommonData;
using Bunit;
using CompoundDataModels.Variables;
using SelectorsWebEvents;
using Xunit;

namespace BasicPackage.Tests;

public class SelectorsWebEventsIdeTests
{
    /// <summary>
    /// notText is passed to CheckFilled beside the type and event name; OpenBrowser and
    /// CloseBrowser take the empty default.
    /// </summary>
    [Theory]
    [InlineData("OpenBrowserIde.OpenBrowserIde", "SelectorsWebEventsOpenBrowser")]
    [InlineData("NavigateIde.NavigateIde", "SelectorsWebEventsNavigateActivity", "Output")]
    [InlineData("CloseBrowserIde.CloseBrowserIde", "SelectorsWebEventsCloseBrowser")]
    [InlineData("SelectorsWebIde.SelectorsWebIde", "SelectorsWeb", "Targets,IsClickable,IsEditable,IsSelectable")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string notText = "") =>
        DesignerRoundTrip.CheckFilled($"SelectorsWebEventsIde.{type}, SelectorsWebEventsIde", eventName, notText);

    /// <summary>
    /// The callback gets the host's data and adds variable "b", whose value is a BrowserData with
    /// BrowserName "Chrome".
    /// </summary>
    static AssistantHost Open(EventAuxiliaries.ParentEventIde ide) => new(ide, d => d.DataManagementInstance.Variables.Add(new VariableIde(
        new DataModels.Variable { Name = "b", ExpandedType = VariableTypeDefinitions.VariableTypes["BrowserData"], Value = new BrowserData { BrowserName = "Chrome" } })));

    /// <summary>
    /// The new() constraint lets a test name just the designer type.
    /// </summary>
    static T Defaults<T>() where T : EventAuxiliaries.ParentEventIde, new()
    {
        var ide = new T();
        ide.LoadActivityParametersDefault();
        return ide;
    }

    [Fact]
    public void OpenBrowserAssistantWritesBrowserUrlAndVariable()
    {
        using var host = Open(Defaults<SelectorsWebEventsIde.OpenBrowserIde.OpenBrowserIde>());
        // The second select picks the variable and the first picks the browser type. The list
        // input takes the URL, and the checkbox sets AcceptInsecureCertificates.
        host.Modal.FindAll("select")[1].Change("b");
        host.Modal.FindAll("select")[0].Change("Firefox");
        host.Modal.Find("input[list]").Change("http://127.0.0.1/");
        host.Modal.Find("input[type=checkbox]").Change(true);
        host.Accept();

        Assert.Equal(("b", "Firefox", "http://127.0.0.1/", true), ((string)host["BrowserName"], (string)host["BrowserType"], (string)host["Url"], (bool)host["AcceptInsecureCertificates"]));
        // Accept also writes the chosen type into variable b's BrowserData, replacing the initial
        // Chrome.
        Assert.Equal("Firefox", ((BrowserData)host.Data.DataManagementInstance.Variables[0].Variable.Value).BrowserName);
    }

    // the "+" beside the browser variable keeps the URL typed before it
    [Fact]
    public void OpenBrowserAssistantKeepsTheUrlWhenAVariableIsAdded()
    {
        using var host = Open(Defaults<SelectorsWebEventsIde.OpenBrowserIde.OpenBrowserIde>());
        host.Modal.Find("input[list]").Change("http://127.0.0.1/");
        // "+" creates a variable named BrowserName1 and selects it, and the URL typed earlier must
        // still be there.
        host.Modal.Find("input[value='+']").Click();
        host.Accept();

        Assert.Equal(("BrowserName1", "http://127.0.0.1/"), ((string)host["BrowserName"], (string)host["Url"]));
    }

    // a browser variable still without a value (made by "+", then cancelled): the assistant opens on it
    [Fact]
    public void OpenBrowserAssistantOpensOnAVariableWithoutValue()
    {
        var ide = DesignerRoundTrip.Load(typeof(SelectorsWebEventsIde.OpenBrowserIde.OpenBrowserIde), "{'BrowserName':'n','BrowserType':'Edge'}");
        // Variable n is added with no Value; Accept still keeps the saved name and the saved type
        // Edge.
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(new VariableIde(new DataModels.Variable { Name = "n", ExpandedType = VariableTypeDefinitions.VariableTypes["BrowserData"] })));
        host.Accept();
        Assert.Equal(("n", "Edge"), ((string)host["BrowserName"], (string)host["BrowserType"]));
    }

    // every group entry has its parameter; Attributes is a list, saved back as loaded
    [Fact]
    public void SelectorsWebGroupsNameItsParameters()
    {
        var ide = DesignerRoundTrip.Load(typeof(SelectorsWebEventsIde.SelectorsWebIde.SelectorsWebIde), "{'Attributes':['id','class']}");
        // Every leaf in every parameter group must name an existing entry in EventParameters.
        Assert.All(ide.ParameterGroups.SelectMany(g => g.ParameterLeaves), l => Assert.NotNull(ide.EventParameters[l.ParameterName]));
        Assert.Equal(["id", "class"], Newtonsoft.Json.Linq.JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters)["Attributes"].ToObject<string[]>());
    }

    [Theory]
    [InlineData("NavigateTo", "http://127.0.0.1/", "Url")]
    [InlineData("SwitchToTab", "2", "IndexTab")]
    public void NavigateAssistantWritesTheAction(string action, string value, string parameter)
    {
        using var host = Open(Defaults<SelectorsWebEventsIde.NavigateIde.NavigateIde>());
        // The second select picks the action, and the single text input holds the value for that
        // action's parameter.
        host.Modal.FindAll("select")[1].Change(action);
        host.Modal.Find("input[type=text]").Change(value);
        host.Accept();

        // Browser ends as "b" without being chosen, because it is the only browser variable. The
        // parameter value goes through ToString because IndexTab is compared as text.
        Assert.Equal(("b", action, value), ((string)host["Browser"], (string)host["Action"], host[parameter]?.ToString()));
    }

    // a saved close-alert step accepted unchanged keeps its timeout
    [Fact]
    public void NavigateAssistantKeepsTheCloseAlertTimeOut()
    {
        // The saved CloseAlert step has TimeOut "7", and Accept is pressed without changes.
        using var host = Open(DesignerRoundTrip.Load(typeof(SelectorsWebEventsIde.NavigateIde.NavigateIde), "{'Browser':'b','Action':'CloseAlert','AcceptAlert':true,'TimeOut':'7'}"));
        host.Accept();
        Assert.Equal("7", host["TimeOut"]);
    }

    // getting the selected option shows its output variable, and Accept writes it
    [Fact]
    public void SelectorsWebAssistantWritesTheOutputOfGetSelectedOption()
    {
        using var host = Open(Defaults<SelectorsWebEventsIde.SelectorsWebIde.SelectorsWebIde>());
        // Choosing GetSelectedOption shows a list input for the output variable.
        host.Modal.Find("select.brk-selectors-web-action").Change("GetSelectedOption");
        host.Modal.Find("input[list]").Change("out");
        host.Accept();
        Assert.Equal("out", host["Output"]);
    }

    // the action's own fields and targets entered by hand; capture without the browser extension says so and keeps them
    [Fact]
    public void SelectorsWebAssistantWritesActionFieldsAndTargets()
    {
        using var host = Open(Defaults<SelectorsWebEventsIde.SelectorsWebIde.SelectorsWebIde>());
        host.Modal.Find("select").Change("b");
        host.Modal.Find("select.brk-selectors-web-action").Change("GetAttribute");
        // Checkboxes are left out, so the first three list inputs are the attribute, the output
        // and the time-out, in that order.
        var inputs = host.Modal.FindAll("input[list]:not([type=checkbox])");
        inputs[0].Change("href");
        inputs[1].Change("out");
        inputs[2].Change("7");
        // This index counts checkboxes too; the fourth list input is the target data.
        host.Modal.FindAll("input[list]")[3].Change("main-link");
        host.Modal.Find(".brk-selectors-web-capture").Click();
        // Capture reports the missing browser extension, and WaitForAssertion retries for up to 20
        // seconds until the message appears.
        host.Modal.WaitForAssertion(() => Assert.Contains(Translator.Localization.Translate("SelectorsWeb_NoExtensionInstalled", "BasicPackageTranslator"),
            host.Modal.Find(".brk-selectors-web-message").TextContent), TimeSpan.FromSeconds(20));
        host.Accept();

        Assert.Equal(("b", "GetAttribute", "href", "out", "7", null), ((string)host["BrowserVariableName"], (string)host["Action"], (string)host["AttributeToRetrieve"],
            (string)host["Output"], (string)host["TimeOut"], (string)host["Url"]));
        var target = Assert.Single((List<Target>)host["Targets"]);
        // A hand-entered target is stored as type ID with priority 1.
        Assert.Equal(("ID", "main-link", 1), (target.TargetType, target.TargetData, target.Priority));
    }
}
