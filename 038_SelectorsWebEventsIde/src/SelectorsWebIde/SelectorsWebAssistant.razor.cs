/*
 * Backs the modal that edits a web-selector activity. OnInitialized copies the modal's
 * ParameterTemplateCollection into local fields and builds a MySelector holding the saved targets
 * plus an inactive one for each missing target type; the user edits those fields, Capture can fill
 * the element data from the browser extension, and Accept writes it all back into the same
 * collection and closes the modal with it. Cancel closes without data, and since only Accept calls
 * UpdateValue, the collection stays as loaded.
 */
using BasicPackageCommonData;
using CompoundDataModels.Parameters;
using DataModels;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using SelectorsWebEvents;
using Translator;

namespace SelectorsWebEventsIde.SelectorsWebIde;

/// <summary>Edits a SelectorsWeb activity: browser variable, action, the action's fields, time-out and the element's targets
/// (captured through the browser extension when it answers, else entered by hand).</summary>
public partial class SelectorsWebAssistant
{
    [CascadingParameter] public GenericModal Parent { get; set; }
    [Inject] public DataIdeService DataIde { get; set; }

    /// <summary>The target types the run time can search by (SupportMethods.SetBy).</summary>
    static readonly string[] TargetTypes = ["ID", "NAME", "CSS", "XPATH", "SHORTXPATH", "CLASS", "LINK"];

    /// <summary>The action-dependent text fields and their labels.</summary>
    static readonly Dictionary<string, string> Fields = new()
    {
        ["Url"] = "SelectorsWeb_URL", ["AttributeToRetrieve"] = "SelectorsWeb_AtributeToRetrieve", ["ItemToSelect"] = "SelectorsWeb_ItemToSelect",
        ["Path"] = "SelectorsWeb_SaveIn", ["FileName"] = "SelectorsWeb_ImageName", ["Text"] = "SelectorsWeb_Text",
        ["ElementName"] = "SelectorsWeb_ElementName", ["Output"] = "SelectorsWeb_VariableOutputName",
    };

    /// <summary>
    /// Working copies of the parameter values; nothing reaches the collection until Accept.
    /// </summary>
    ParameterTemplateCollection parameters;
    List<string> actions;
    DropDownItem selectorTypes;
    string browserVariable, action, selectorType, timeOut, message;
    Dictionary<string, string> values;
    MySelector selector;
    /// <summary>
    /// True while Capture waits for the extension's answer.
    /// </summary>
    bool capturing;

    /// <summary>
    /// Recomputed on each read: the names of variables whose expanded type is BrowserData.
    /// </summary>
    List<string> BrowserVariables => DataIde.DataManagementInstance.Variables
        .Where(v => v.Variable.ExpandedType?.Name == "BrowserData").Select(v => v.Variable.Name).ToList();

    List<string> VariableNames => DataIde.DataManagementInstance.SelectedWorkflow
        .GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables).Select(v => v.Name).ToList();

    static string T(string key) => Localization.Translate(key, "BasicPackageTranslator");

    protected override void OnInitialized()
    {
        // The explicit cast throws if the modal's input is not a ParameterTemplateCollection.
        parameters = (ParameterTemplateCollection)Parent.InputValue;
        actions = parameters["Action"].Dropdown.DropDownValues;
        selectorTypes = parameters["SelectorType"].Dropdown;
        browserVariable = parameters["BrowserVariableName"].ParameterData as string;
        // A missing or non-string saved action falls back to the first dropdown value.
        action = parameters["Action"].ParameterData as string ?? actions[0];
        selectorType = parameters["SelectorType"].ParameterData as string;
        timeOut = parameters["TimeOut"].ParameterData?.ToString();
        // One entry per Fields key; data that is not a string becomes null.
        values = Fields.Keys.ToDictionary(k => k, k => parameters[k].ParameterData as string);

        var targets = parameters["Targets"].ParameterData as List<Target> ?? [];
        // Saved targets come first in their order, then each missing type is appended inactive:
        // saved CSS and XPATH give CSS, XPATH, ID, NAME, SHORTXPATH, CLASS, LINK.
        selector = new MySelector
        {
            TabUrl = parameters["TabUrl"].ParameterData as string,
            OpeningTag = parameters["OpeningTag"].ParameterData as string,
            ImageBase64 = parameters["ImageBase64"].ParameterData as string,
            IsClickable = parameters["IsClickable"].ParameterData as bool? ?? false,
            IsEditable = parameters["IsEditable"].ParameterData as bool? ?? false,
            IsSelectable = parameters["IsSelectable"].ParameterData as bool? ?? false,
            Targets = [.. targets, .. TargetTypes.Where(t => !targets.Any(x => x.TargetType == t)).Select(t => new Target { TargetType = t, Active = false })],
        };

        Parent.SetButtons(
        [
            new ButtonParams(Localization.Translate("Accept"), Accept),
            new ButtonParams(Localization.Translate("Cancel"), Cancel, null, null, true),
        ]);
        base.OnInitialized();
    }

    /// <summary>Whether a field belongs to the chosen action (its validation names the actions it depends on).</summary>
    bool Shown(string name) =>
        parameters[name].ParameterValidationParameters?.ValidationRules is not Dictionary<string, List<dynamic>> rules
        || !rules.TryGetValue("Action", out var list) || list.Any(a => (string)a == action);

    /// <summary>Waits for the browser extension to send the element the user picks; without it the targets stay to be entered by hand.</summary>
    async Task Capture()
    {
        capturing = true;
        message = null;
        // With no browser variable chosen or found, the extension is contacted for Chrome.
        var browser = DataIde.DataManagementInstance.Variables.FirstOrDefault(v => v.Variable.Name == browserVariable)?.Variable.Value as BrowserData;
        // Task.Run moves the connection call off the component's own thread while capturing is
        // shown.
        var answer = await Task.Run(() => PlugInCommunication.OpenConnection(browser?.BrowserName ?? "Chrome"));
        ExtensionJsonMessage element = null;
        // A null answer is parsed as empty text and malformed JSON is ignored, so either leaves no
        // usable element.
        try { element = JsonConvert.DeserializeObject<ExtensionJsonMessage>(answer ?? ""); } catch (JsonException) { }
        // A reply with neither OpeningTag nor Xpath counts as no capture; the message blames the
        // missing browser when none was found, else the extension.
        if (element?.OpeningTag == null && element?.Xpath == null)
            message = T(browser == null ? "SelectorsWeb_NoBrowser" : "SelectorsWeb_NoExtensionInstalled");
        else
        {
            selector.TabUrl = element.Url;
            selector.OpeningTag = element.OpeningTag;
            selector.ImageBase64 = element.Img;
            (selector.IsClickable, selector.IsEditable, selector.IsSelectable) = (element.IsClickable, element.IsEditable, element.IsSelectable);
            var captured = new Dictionary<string, string>
            {
                ["ID"] = element.Id, ["CSS"] = element.CssSelector, ["XPATH"] = element.Xpath, ["SHORTXPATH"] = element.ShortXpath, ["CLASS"] = element.Class,
            };
            // NAME and LINK are not in the captured map, so they keep their typed data; each
            // captured type becomes active exactly when its value is non-empty.
            foreach (var target in selector.Targets.Where(t => captured.ContainsKey(t.TargetType)))
                (target.TargetData, target.Active) = (captured[target.TargetType], !string.IsNullOrEmpty(captured[target.TargetType]));
        }
        capturing = false;
        StateHasChanged();
    }

    async Task Accept()
    {
        parameters["BrowserVariableName"].UpdateValue(browserVariable);
        parameters["Action"].UpdateValue(action);
        parameters["SelectorType"].UpdateValue(selectorType);
        parameters["TimeOut"].UpdateValue(timeOut);
        // Fields the chosen action does not use are saved as null instead of keeping stale text.
        foreach (var field in Fields.Keys) parameters[field].UpdateValue(Shown(field) ? values[field] : null);

        // Targets without data are dropped, active or not, and the rest are numbered from 1 in
        // list order: keeping CSS and XPATH gives priorities 1 and 2.
        var targets = selector.Targets.Where(t => !string.IsNullOrEmpty(t.TargetData)).ToList();
        for (int i = 0; i < targets.Count; i++) targets[i].Priority = i + 1;
        parameters["Targets"].UpdateValue(targets);
        parameters["TabUrl"].UpdateValue(selector.TabUrl);
        parameters["OpeningTag"].UpdateValue(selector.OpeningTag);
        parameters["ImageBase64"].UpdateValue(selector.ImageBase64);
        parameters["IsClickable"].UpdateValue(selector.IsClickable);
        parameters["IsEditable"].UpdateValue(selector.IsEditable);
        parameters["IsSelectable"].UpdateValue(selector.IsSelectable);

        // The edited collection travels back as the Ok result's data.
        await Parent.CloseAsync(ModalResult.Ok(parameters));
    }

    /// <summary>
    /// Cancel also closes with Ok, only without data.
    /// </summary>
    async Task Cancel() => await Parent.CloseAsync(ModalResult.Ok());
}
