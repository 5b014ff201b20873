/*
 * Defines the editor-side model of an open-browser activity, with two ways to fill its parameter
 * list. LoadActivityParametersDefault builds a fresh set from OpenBrowserIdeParameters.
 * LoadActivityParametersFromJson parses the stored activity, runs the base loader, then copies
 * five stored values into the matching EventParameters entries by name. The properties at the end
 * carry the activity's fixed identifier, label, icon, package, collection and tags.
 */
using System.Collections;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using SelectorsWebEvents.OpenBrowser;

namespace SelectorsWebEventsIde.OpenBrowserIde;

public class OpenBrowserIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // Maps the stored parameter JSON into the typed OpenBrowserParameters class, so each value
        // can be read by property.
        var p = JsonActivityParser.MapJsonToClass<OpenBrowserParameters>(activity.ActivityParameters);

        base.LoadActivityParametersFromJson(activity, variables, activities);

        // Both load paths set the advanced edit button from the same factory.
        AdvancedEditButton = OpenBrowserIdeParameters.AdvancedEditButton();
        // Runs after the base loader. Each lookup inside needs an EventParameters entry whose key
        // equals the property name.
        LoadValuesFromJson( p);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Base defaults load first and flow parameters second, so the browser parameters are
        // appended after whatever those steps add.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);
        EventParameters.AddRange(OpenBrowserIdeParameters.Parameters(this));

        AdvancedEditButton = OpenBrowserIdeParameters.AdvancedEditButton();

        // Groups are added after the parameters they arrange.
        ParameterGroups.AddRange(OpenBrowserIdeParameters.Groups());
    }

    private void LoadValuesFromJson(OpenBrowserParameters parameters)
    {
        // Keys come from nameof, so Url is looked up as "Url". Renaming a property changes its
        // key, and a matching entry must still exist.
        EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters[nameof(parameters.BrowserName)].UpdateValue(parameters.BrowserName);
        EventParameters[nameof(parameters.BrowserType)].UpdateValue(parameters.BrowserType);
        EventParameters[nameof(parameters.Url)].UpdateValue(parameters.Url);
        EventParameters[nameof(parameters.AcceptInsecureCertificates)].UpdateValue(parameters.AcceptInsecureCertificates);
    }
    
    #region Internal Parameters

    /// <summary>
    /// Fixed metadata: an identifier, the display name, an SVG icon as a data URI, then
    /// "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("SelectorsWebEventsOpenBrowser", "Open browser",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbC1ydWxlOiBldmVub2RkOwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8ZyBpZD0iR3J1cG9fMSI+CiAgICA8cGF0aCBpZD0iVHJhemFkb181IiBjbGFzcz0ic3QxIiBkPSJNNi42LDkuMWMxLjYsMCwyLjktMS4zLDIuOS0yLjlzLTEuMy0yLjktMi45LTIuOS0yLjksMS4zLTIuOSwyLjksMS4zLDIuOSwyLjksMi45WiIvPgogICAgPHBhdGggaWQ9IlRyYXphZG9fNiIgY2xhc3M9InN0MSIgZD0iTTE4LjMsNi4yYzAsMS42LTEuMywyLjktMi45LDIuOXMtMi45LTEuMy0yLjktMi45LDEuMy0yLjksMi45LTIuOSwyLjksMS4zLDIuOSwyLjlaIi8+CiAgICA8cGF0aCBpZD0iVHJhemFkb183IiBjbGFzcz0ic3QxIiBkPSJNMjQuMSw5LjFjMS42LDAsMi45LTEuMywyLjktMi45cy0xLjMtMi45LTIuOS0yLjktMi45LDEuMy0yLjksMi45LDEuMywyLjksMi45LDIuOVoiLz4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzgiIGNsYXNzPSJzdDAiIGQ9Ik0yLjguMkMxLjMuMiwwLDEuNCwwLDIuOXYyOC45YzAsMS41LDEuMiwyLjcsMi43LDIuN2gyNS44YzEuNSwwLDIuNy0xLjIsMi43LTIuN1YyLjljMC0xLjUtMS4yLTIuNy0yLjctMi43SDIuOFpNMjguNiwySDIuOGMtLjUsMC0uOS40LS45Ljl2Ny41aDI3LjdWMi45YzAtLjUtLjQtLjktLjktLjlaTTI4LjYsMzIuNyIvPgogIDwvZz4KPC9zdmc+",
            "BasicPackage", "Event");

    /// <summary>
    /// Places the activity in the "Web Selectors" collection.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Web Selectors" };

    /// <summary>
    /// Lowercase words linked to this activity.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "open", "browser", "openbrowser", "navigate", "web", "selectors" };

    #endregion
}
