/*
 * Describes the Selectors web event to the editor: its identity, its catalog collection and search
 * tags, and how its editable parameters get filled. A new event takes the default path, which
 * loads the base and flow defaults and then adds the templates, groups and assistant button from
 * SelectorsWebIdeParameters. A saved event takes the JSON path, which parses the stored parameters
 * into SelectorsWebParameters and copies them by name into the matching EventParameters entries.
 * Both paths assign the same advanced edit button.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using SelectorsWebEvents;

namespace SelectorsWebEventsIde.SelectorsWebIde;

/// <summary>
/// Overrides the two load entry points of ParentEventIde, and adds three underscore-prefixed
/// properties that carry catalog metadata.
/// </summary>
public class SelectorsWebIde : ParentEventIde
{
    /// <summary>
    /// Identity of the event: the key "SelectorsWeb", the display name "Selectors web" and an
    /// inline base64 data URI image, followed by "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
        "SelectorsWeb",
        "Selectors web",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbC1ydWxlOiBldmVub2RkOwogICAgICB9CgogICAgICAuc3QxLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8ZyBpZD0iR3J1cG9fMSI+CiAgICA8cGF0aCBpZD0iVHJhemFkb181IiBjbGFzcz0ic3QyIiBkPSJNNi42LDkuMWMxLjYsMCwyLjktMS4zLDIuOS0yLjlzLTEuMy0yLjktMi45LTIuOS0yLjksMS4zLTIuOSwyLjksMS4zLDIuOSwyLjksMi45WiIvPgogICAgPHBhdGggaWQ9IlRyYXphZG9fNiIgY2xhc3M9InN0MiIgZD0iTTE4LjMsNi4yYzAsMS42LTEuMywyLjktMi45LDIuOXMtMi45LTEuMy0yLjktMi45LDEuMy0yLjksMi45LTIuOSwyLjksMS4zLDIuOSwyLjlaIi8+CiAgICA8cGF0aCBpZD0iVHJhemFkb183IiBjbGFzcz0ic3QyIiBkPSJNMjQuMSw5LjFjMS42LDAsMi45LTEuMywyLjktMi45cy0xLjMtMi45LTIuOS0yLjktMi45LDEuMy0yLjksMi45LDEuMywyLjksMi45LDIuOVoiLz4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzgiIGNsYXNzPSJzdDEiIGQ9Ik0yLjguMkMxLjMuMiwwLDEuNCwwLDIuOXYyOC45YzAsMS41LDEuMiwyLjcsMi43LDIuN2gyNS44YzEuNSwwLDIuNy0xLjIsMi43LTIuN1YyLjljMC0xLjUtMS4yLTIuNy0yLjctMi43SDIuOFpNMjguNiwySDIuOGMtLjUsMC0uOS40LS45Ljl2Ny41aDI3LjdWMi45YzAtLjUtLjQtLjktLjktLjlaTTI4LjYsMzIuNyIvPgogIDwvZz4KICA8cGF0aCBpZD0iVHJhemFkb18xMCIgY2xhc3M9InN0MCIgZD0iTTIxLjQsMjMuN2MuMi4yLjMuNS4xLjcsMCwuMy0uMy40LS42LjRoLTMuOWwyLjEsNC45YzAsLjIsMCwuMywwLC41LDAsLjItLjIuMy0uMy40bC0xLjguOGMtLjIsMC0uMywwLS41LDAtLjIsMC0uMy0uMi0uNC0uM2wtMi00LjYtMy4yLDMuMmMtLjIuMi0uNS4yLS43LjEtLjMsMC0uNC0uMy0uNC0uNnYtMTUuNGMwLS4zLjItLjUuNC0uNiwwLDAsLjIsMCwuMiwwLC4yLDAsLjMsMCwuNS4ybDEwLjUsMTAuNVoiLz4KPC9zdmc+",
        "BasicPackage",
        "Event"
    );

    /// <summary>
    /// Places the event in a single collection, "Web Selectors".
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Web Selectors" };

    /// <summary>
    /// Seven search keywords for the event.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } =
        new List<string> { "browser", "navigate", "web", "selectors", "click", "text", "close" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // The stored JSON is parsed before the base call, but its values are applied only after
        // the base load has run.
        var param = Parser.JsonActivityParser.MapJsonToClass<SelectorsWebParameters>(activity.ActivityParameters);

        // LoadValuesFromJson indexes EventParameters by name, so it must run after this base load
        // and not before it.
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // This is assigned here as well as in the default path, so an event loaded from JSON still
        // opens SelectorsWebAssistant.
        AdvancedEditButton = SelectorsWebIdeParameters.AdvancedEditButton();
        LoadValuesFromJson(param);
    }
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Both the base defaults and the flow defaults are called with true, whatever value is
        // passed in as dualOut.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);

        // Adds the 22 templates from SelectorsWebIdeParameters.Parameters. The groups added next
        // refer to these templates by name.
        EventParameters.AddRange(SelectorsWebIdeParameters.Parameters(this));
        ParameterGroups.AddRange(SelectorsWebIdeParameters.Groups());
        AdvancedEditButton = SelectorsWebIdeParameters.AdvancedEditButton();
    }

    /// <summary>
    /// Copies each stored value into the entry with the same key. The keys must match the template
    /// names exactly, for example "TimeOut" with a capital O, or the lookup will not find the
    /// template.
    /// </summary>
    private void LoadValuesFromJson(SelectorsWebParameters parameters)
    {
        EventParameters["BrowserVariableName"].UpdateValue(parameters.BrowserVariableName);
        EventParameters["Action"].UpdateValue(parameters.Action);
        EventParameters["Url"].UpdateValue(parameters.Url);
        EventParameters["AttributeToRetrieve"].UpdateValue(parameters.AttributeToRetrieve);
        EventParameters["SelectorType"].UpdateValue(parameters.SelectorType);
        EventParameters["ItemToSelect"].UpdateValue(parameters.ItemToSelect);
        EventParameters["Path"].UpdateValue(parameters.Path);
        EventParameters["FileName"].UpdateValue(parameters.FileName);
        EventParameters["Text"].UpdateValue(parameters.Text);

        EventParameters["ElementName"].UpdateValue(parameters.ElementName);
        EventParameters["ImageBase64"].UpdateValue(parameters.ImageBase64);    
        // A null Attributes list becomes an empty one. This matches the empty-list default that
        // the Attributes template starts with.
        EventParameters["Attributes"].UpdateValue(parameters.Attributes ?? new());
        EventParameters["Output"].UpdateValue(parameters.Output);
        EventParameters["TabUrl"].UpdateValue(parameters.TabUrl);
        EventParameters["Targets"].UpdateValue(parameters.Targets);
        EventParameters["OpeningTag"].UpdateValue(parameters.OpeningTag);
        EventParameters["IsEditable"].UpdateValue(parameters.IsEditable);
        EventParameters["IsSelectable"].UpdateValue(parameters.IsSelectable);
        EventParameters["IsClickable"].UpdateValue(parameters.IsClickable);
        EventParameters["TimeOut"].UpdateValue(parameters.TimeOut);
        EventParameters["Clipboard"].UpdateValue(parameters.Clipboard);
        EventParameters["CloseBrowser"].UpdateValue(parameters.CloseBrowser);
        // These two keys are not created by SelectorsWebIdeParameters.Parameters. They depend on
        // entries that are already present after the base and flow loading.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
    }
}
