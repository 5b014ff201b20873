/*
 * Defines an editor event registered under the identifier "MaximizeApp" with the label "Maximize
 * application", although the class and its parameter helper carry Minimize names.
 * LoadActivityParametersDefault adds the base and flow entries, then the single VariableName
 * template and its group from this namespace's MinimizeAppIdeParameters.
 * LoadActivityParametersFromJson runs the base load, maps the stored JSON to
 * ExecuteAppEvents.MaximizeApp.MinimizeAppParameters, and copies the True branch target and
 * VariableName.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using System.Collections.Generic;

namespace ExecuteAppEventsIde.MaximizeAppIde;

internal class MinimizeAppIde : ParentEventIde
{
    /// <summary>
    /// Metadata is passed by position: identifier, label, icon data URI, package and kind.
    /// </summary>
    public InternalEventParameters? _InternalParameters { get; set; } = new InternalEventParameters
    (
        "MaximizeApp",
        "Maximize application",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM1IDM1IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNSAzNTsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTMwLjcsMjYuMkgxMy4yYy0yLjQsMC00LjQtMi00LjQtNC40VjQuNGMwLTEuMiwwLjQtMi4zLDEuMy0zLjFDMTAuOSwwLjQsMTIuMSwwLDEzLjIsMGgxNy41DQoJYzEuMiwwLDIuMywwLjQsMy4xLDEuM2MwLjgsMC44LDEuMywxLjksMS4zLDMuMXYxNy41QzM1LjEsMjQuMywzMy4xLDI2LjIsMzAuNywyNi4yTDMwLjcsMjYuMnogTTMwLjcsNi42YzAtMS4yLTAuOS0yLjItMi4xLTIuMg0KCWMwLDAsMCwwLTAuMSwwSDE1LjRjLTEuMiwwLTIuMiwwLjktMi4yLDIuMWMwLDAsMCwwLDAsMGMwLDAuNiwwLjIsMS4xLDAuNiwxLjZjMC40LDAuNCwxLDAuNywxLjYsMC42aDcuOWwtOS41LDkuNQ0KCWMtMC44LDAuOC0wLjgsMi4yLDAsM2MwLjgsMC44LDIuMiwwLjgsMywwbDkuNi05LjZ2OGMwLDAuNiwwLjIsMS4yLDAuNiwxLjZjMC40LDAuNCwxLDAuNiwxLjYsMC42YzEuMiwwLDIuMi0xLDIuMi0yLjJjMCwwLDAsMCwwLDANCglWNi42eiBNMjguNSwzMi44YzAsMS4yLTEsMi4yLTIuMSwyLjJjMCwwLDAsMCwwLDBINC41Yy0xLjIsMC0yLjMtMC40LTMuMS0xLjNjLTAuOC0wLjgtMS4zLTEuOS0xLjMtMy4xVjguN2MwLTEuMiwwLjktMi4yLDIuMS0yLjINCgljMCwwLDAsMCwwLDBjMC42LDAsMS4xLDAuMiwxLjYsMC42YzAuNCwwLjQsMC43LDEsMC42LDEuNnYxOS43YzAsMS4yLDAuOSwyLjIsMi4xLDIuMmMwLDAsMCwwLDAuMSwwaDE5LjcNCglDMjcuNiwzMC42LDI4LjUsMzEuNiwyOC41LDMyLjhMMjguNSwzMi44eiIvPg0KPC9zdmc+DQo=",
        "BasicPackage",
        "Event"
    );

    public IEnumerable<string>? _Collections { get; set; } = new List<string> { "ExecuteApp" };

    /// <summary>
    /// Both "minimize" and "maximize" are tags, so a search on either term matches this event.
    /// </summary>
    public IEnumerable<string>? _Tags { get; set; } = new List<string>
    {
        "minimize",
        "maximize",
        "app",
        "application",
        "open"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The base load runs before the event-specific values are written over the entries.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        var parameters = Parser.JsonActivityParser.MapJsonToClass
            <ExecuteAppEvents.MaximizeApp.MinimizeAppParameters>(activity.ActivityParameters);

        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Default arguments are kept for both base calls, but LoadValuesFromJson reads only a True
        // branch target.
        base.LoadActivityParametersDefault();

        base.LoadActivityFlowParametersDefault();

        // The unqualified name binds to the MinimizeAppIdeParameters in this namespace,
        // ExecuteAppEventsIde.MaximizeAppIde, and not to the same-named class under
        // MinimizeAppIde.
        EventParameters.AddRange(MinimizeAppIdeParameters.Parameters(this));

        ParameterGroups.AddRange(MinimizeAppIdeParameters.Groups());
    }

    private void LoadValuesFromJson(ExecuteAppEvents.MaximizeApp.MinimizeAppParameters parameters)
    {
        // The branch target goes through UpdateValue, while VariableName is assigned straight to
        // ParameterData; its key must equal the single template name.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);

        EventParameters["VariableName"].ParameterData = parameters.VariableName;
    }
}
