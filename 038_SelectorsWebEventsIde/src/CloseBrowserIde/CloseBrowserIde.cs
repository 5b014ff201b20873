using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Newtonsoft.Json;
using SelectorsWebEvents.CloseBrowser;
using ParameterTemplate = CompoundDataModels.Parameters.ParameterTemplate;
using ParameterTemplateCollection = CompoundDataModels.Parameters.ParameterTemplateCollection;
using ParameterTemplateProcedure = CompoundDataModels.Parameters.ParameterTemplateProcedure;

namespace SelectorsWebEventsIde.CloseBrowserIde;

public class CloseBrowserIde : ParentEventIde
{
    /// <summary>
    ///     Internal parameters needed to create the list of activities.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("SelectorsWebEventsCloseBrowser",

            "Close browser",

            // Icon (SVG String).
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbC1ydWxlOiBldmVub2RkOwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8ZyBpZD0iR3J1cG9fMSI+CiAgICA8cGF0aCBpZD0iVHJhemFkb181IiBjbGFzcz0ic3QxIiBkPSJNNi42LDkuMWMxLjYsMCwyLjktMS4zLDIuOS0yLjlzLTEuMy0yLjktMi45LTIuOS0yLjksMS4zLTIuOSwyLjksMS4zLDIuOSwyLjksMi45WiIvPgogICAgPHBhdGggaWQ9IlRyYXphZG9fNiIgY2xhc3M9InN0MSIgZD0iTTE4LjMsNi4yYzAsMS42LTEuMywyLjktMi45LDIuOXMtMi45LTEuMy0yLjktMi45LDEuMy0yLjksMi45LTIuOSwyLjksMS4zLDIuOSwyLjlaIi8+CiAgICA8cGF0aCBpZD0iVHJhemFkb183IiBjbGFzcz0ic3QxIiBkPSJNMjQuMSw5LjFjMS42LDAsMi45LTEuMywyLjktMi45cy0xLjMtMi45LTIuOS0yLjktMi45LDEuMy0yLjksMi45LDEuMywyLjksMi45LDIuOVoiLz4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzgiIGNsYXNzPSJzdDAiIGQ9Ik0yLjguMkMxLjMuMiwwLDEuNCwwLDIuOXYyOC45YzAsMS41LDEuMiwyLjcsMi43LDIuN2gyNS44YzEuNSwwLDIuNy0xLjIsMi43LTIuN1YyLjljMC0xLjUtMS4yLTIuNy0yLjctMi43SDIuOFpNMjguNiwySDIuOGMtLjUsMC0uOS40LS45Ljl2Ny41aDI3LjdWMi45YzAtLjUtLjQtLjktLjktLjlaTTI4LjYsMzIuNyIvPgogIDwvZz4KPC9zdmc+","BasicPackage","Event");

    /// <summary>
    ///     Collections of the event. This collection is used to help the user to find this event.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>
    {
        "Web Selectors"
    };

    /// <summary>
    ///     Tags of the event. This collection is used to help the user to find this event.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "close",
        "browser",
        "closebrowser",
        "navigate",
        "web",
        "selectors"
    };

    /// <summary>
    ///     AdvancedEditButton.
    /// </summary>
    /// <param name="activity"></param>
    /// <param name="variables"></param>
    /// <param name="activities"></param> <inheritdoc />
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        //STEP 1: Convert the SefinedActivity (string) of the BaseActivity to the activity class
        var selectorApplication =
            Parser.JsonActivityParser.MapJsonToClass<CloseBrowserParameters>(activity.ActivityParameters);

        //STEP 2: Initialize the class
        base.LoadActivityParametersFromJson(activity, variables, activities);

        //STEP 4: Load the values from the json,
        LoadValuesFromJson(selectorApplication);
    }

    /// <summary>
    ///     Initializes the standard parameters of the activity.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        //STEP 1: Initialize the class
        base.LoadActivityParametersDefault(false);
        base.LoadActivityFlowParametersDefault(true, false);

        //STEP 2: Initialize the variables
        EventParameters.AddRange(CloseBrowserIdeParameters.Parameters(this));
        ParameterGroups.AddRange(CloseBrowserIdeParameters.Groups());
    }

    private void LoadValuesFromJson(CloseBrowserParameters parameters)
    {
        EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters[nameof(parameters.Browser)].UpdateValue(parameters.Browser);
    }
}
