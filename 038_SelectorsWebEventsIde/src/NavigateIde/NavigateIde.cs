/*
 * Defines the workflow editor entry for a browser navigation activity: the catalog identity and
 * icon in _InternalParameters, plus collections and tags used for search. The editor form can be
 * filled in two ways. LoadActivityParametersDefault builds a fresh parameter set from the
 * templates and groups in NavigateIdeParameters. LoadActivityParametersFromJson parses the stored
 * JSON into NavigateParameters, runs the base initialization, and then copies each stored value
 * into the form entry of the same name. Both paths finish with AdvancedEditButton set to the
 * NavigateAssistant fragment.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using SelectorsWebEvents.Navigate;
using ParameterGroup = DataModels.Parameters.ParameterGroup;
using ParameterGroupCollection = DataModels.Parameters.ParameterGroupCollection;
using ParameterGroupLeaf = DataModels.Parameters.ParameterGroupLeaf;
using ParameterTemplate = CompoundDataModels.Parameters.ParameterTemplate;
using ParameterTemplateCollection = CompoundDataModels.Parameters.ParameterTemplateCollection;
using ParameterTemplateEmbeddedVariable = CompoundDataModels.Parameters.ParameterTemplateEmbeddedVariable;
using ParameterTemplateVariable = CompoundDataModels.Parameters.ParameterTemplateVariable;

namespace SelectorsWebEventsIde.NavigateIde;

/// <summary>
/// Runtime values are exchanged with NavigateParameters through property names, so the names here
/// must stay in step with that class.
/// </summary>
public class NavigateIde : ParentEventIde
{
    /// <summary>
    ///     Internal parameters needed to create the list of activities.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("SelectorsWebEventsNavigateActivity",

            "Navigate actions",

            // Icon (SVG String).
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbC1ydWxlOiBldmVub2RkOwogICAgICB9CgogICAgICAuc3QxLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8ZyBpZD0iR3J1cG9fMSI+CiAgICA8cGF0aCBpZD0iVHJhemFkb181IiBjbGFzcz0ic3QyIiBkPSJNNi42LDkuMWMxLjYsMCwyLjktMS4zLDIuOS0yLjlzLTEuMy0yLjktMi45LTIuOS0yLjksMS4zLTIuOSwyLjksMS4zLDIuOSwyLjksMi45WiIvPgogICAgPHBhdGggaWQ9IlRyYXphZG9fNiIgY2xhc3M9InN0MiIgZD0iTTE4LjMsNi4yYzAsMS42LTEuMywyLjktMi45LDIuOXMtMi45LTEuMy0yLjktMi45LDEuMy0yLjksMi45LTIuOSwyLjksMS4zLDIuOSwyLjlaIi8+CiAgICA8cGF0aCBpZD0iVHJhemFkb183IiBjbGFzcz0ic3QyIiBkPSJNMjQuMSw5LjFjMS42LDAsMi45LTEuMywyLjktMi45cy0xLjMtMi45LTIuOS0yLjktMi45LDEuMy0yLjksMi45LDEuMywyLjksMi45LDIuOVoiLz4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzgiIGNsYXNzPSJzdDEiIGQ9Ik0yLjguMkMxLjMuMiwwLDEuNCwwLDIuOXYyOC45YzAsMS41LDEuMiwyLjcsMi43LDIuN2gyNS44YzEuNSwwLDIuNy0xLjIsMi43LTIuN1YyLjljMC0xLjUtMS4yLTIuNy0yLjctMi43SDIuOFpNMjguNiwySDIuOGMtLjUsMC0uOS40LS45Ljl2Ny41aDI3LjdWMi45YzAtLjUtLjQtLjktLjktLjlaTTI4LjYsMzIuNyIvPgogIDwvZz4KICA8cGF0aCBpZD0iVHJhemFkb18xOTgwIiBjbGFzcz0ic3QwIiBkPSJNMTUuNywxM2MtNS4yLDAtOS40LDQuMi05LjQsOS40czQuMiw5LjQsOS40LDkuNCw5LjQtNC4yLDkuNC05LjQtNC4yLTkuNC05LjQtOS40Wk0yMi44LDE5LjljLS40LS4zLS44LS41LTEuMy0uNi0uNS0uMi0xLS40LTEuNS0uNS0uMi0uOC0uNS0xLjYtLjgtMi40LS4yLS4zLS4zLS43LS41LTEsMS45LjgsMy40LDIuNSw0LjEsNC41Wk0xNS43LDI5LjFjLS42LDAtMS4yLS42LTEuOC0xLjctLjItLjQtLjMtLjgtLjQtMS4xLDEuNS4yLDIuOS4yLDQuNCwwLS4xLjQtLjMuOC0uNCwxLjEtLjUsMS4xLTEuMiwxLjctMS44LDEuN2gwWk0xNS43LDI0LjZjLS45LDAtMS43LDAtMi42LS4yLS4yLTEuNC0uMi0yLjgsMC00LjEsMS43LS4zLDMuNS0uMyw1LjIsMCwuMiwxLjQuMiwyLjgsMCw0LjEtLjkuMS0xLjcuMi0yLjYuMmgwWk0xMS4xLDIzLjljLS4yLDAtLjQtLjEtLjUtLjItMS4yLS41LTEuNy0xLjEtMS43LTEuNHMuNS0uOSwxLjctMS40Yy4yLDAsLjMtLjEuNS0uMiwwLC41LDAsMS4xLDAsMS42czAsMS4xLDAsMS42Wk0xNS43LDE1LjVjLjYsMCwxLjIuNiwxLjgsMS43LjIuNC4zLjguNCwxLjEtMS41LS4yLTIuOS0uMi00LjQsMCwuMS0uNC4zLS44LjQtMS4xLjUtMS4xLDEuMi0xLjcsMS44LTEuN2gwWk0yMC4zLDIwLjdjLjIsMCwuNC4xLjUuMiwxLjIuNSwxLjcsMS4xLDEuNywxLjRzLS41LjktMS43LDEuNGMtLjIsMC0uMy4xLS41LjIsMC0uNSwwLTEuMSwwLTEuNnMwLTEuMSwwLTEuNmgwWk0xMi43LDE1LjRjLS4yLjMtLjQuNi0uNSwxLS40LjgtLjYsMS42LS44LDIuNC0uNS4xLTEsLjMtMS41LjUtLjQuMi0uOS40LTEuMy42LjctMiwyLjItMy42LDQuMS00LjVoMFpNOC42LDI0LjhjLjQuMy44LjUsMS4zLjYuNS4yLDEsLjQsMS41LjUuMi44LjQsMS42LjgsMi40LjIuMy4zLjcuNSwxLTEuOS0uOC0zLjQtMi41LTQuMS00LjVaTTE4LjcsMjkuMmMuMi0uMy40LS42LjUtMSwuNC0uOC42LTEuNi44LTIuNC41LS4xLDEtLjMsMS41LS41LjQtLjIuOS0uNCwxLjMtLjYtLjcsMi0yLjIsMy42LTQuMSw0LjVoMFoiLz4KPC9zdmc+","BasicPackage","Event");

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
        "browser",
        "navigate",
        "web"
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
            Parser.JsonActivityParser.MapJsonToClass<NavigateParameters>(activity.ActivityParameters);

        //STEP 2: Initialize the class
        base.LoadActivityParametersFromJson(activity, variables, activities);

        //STEP 3: Loaded AdvancedEditBtn
        AdvancedEditButton = NavigateIdeParameters.AdvancedEditButton();

        //STEP 4: Load the values from the json,
        LoadValuesFromJson(selectorApplication);
    }

    /// <summary>
    ///     Initializes the standard parameters of the activity.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        //STEP 1: Initialize the class
        base.LoadActivityParametersDefault(true);
        // The dualOut argument is not forwarded: the base default load above always receives true,
        // and this flow call uses (true, true), where the close-browser activity passes (true,
        // false). LoadValuesFromJson fills both IdNextActivityTrue and IdNextActivityFalse, which
        // matches a flow with two outgoing branches.
        base.LoadActivityFlowParametersDefault(true, true);

        //STEP 2: Initialize the variables
        EventParameters.AddRange(NavigateIdeParameters.Parameters(this));
        // Groups only refer to parameters by name, so the templates are added to EventParameters
        // before the groups that arrange them.
        ParameterGroups.AddRange(NavigateIdeParameters.Groups());

        //STEP 3: Loaded AdvancedEditBtn
        AdvancedEditButton = NavigateIdeParameters.AdvancedEditButton();
    }

    /// <summary>
    /// Each stored property goes into the EventParameters entry keyed by nameof of that property.
    /// The template names in NavigateIdeParameters.Parameters must therefore equal the
    /// NavigateParameters property names. For example, a stored Action of "Screenshot" lands in the
    /// "Action" dropdown entry. This runs after the base initialization in
    /// LoadActivityParametersFromJson, so the lookups see the entries set up there.
    /// </summary>
    private void LoadValuesFromJson(NavigateParameters parameters)
    {
        // Browser is a variable reference limited to BrowserData variables, so the stored value is
        // the variable name rather than a browser object.
        EventParameters[nameof(parameters.Browser)].UpdateValue(parameters.Browser);
        EventParameters[nameof(parameters.Action)].UpdateValue(parameters.Action);
        EventParameters[nameof(parameters.Url)].UpdateValue(parameters.Url);
        EventParameters[nameof(parameters.Path)].UpdateValue(parameters.Path);
        EventParameters[nameof(parameters.FileName)].UpdateValue(parameters.FileName);
        // TimeOut and IndexTab are embedded-variable text inputs, so their stored values are
        // passed through as given, without numeric conversion here.
        EventParameters[nameof(parameters.TimeOut)].UpdateValue(parameters.TimeOut);
        EventParameters[nameof(parameters.IndexTab)].UpdateValue(parameters.IndexTab);
        EventParameters[nameof(parameters.AcceptAlert)].UpdateValue(parameters.AcceptAlert);
        EventParameters[nameof(parameters.CloseBrowser)].UpdateValue(parameters.CloseBrowser);
        // The two flow targets are restored last, after all action settings, and each is written
        // into its own entry.
        EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters[nameof(parameters.IdNextActivityFalse)].UpdateValue(parameters.IdNextActivityFalse);
    }
}
