/*
 * Defines the editor-side execute-application event: its metadata, its ExecuteApp collection and
 * tags, and its parameter loading. LoadActivityParametersDefault appends the base entries, the
 * flow entries, and the three templates and one group from ExecuteAppIdeParameters.
 * LoadActivityParametersFromJson runs the base load, maps the stored JSON to ExecuteAppParameters,
 * and writes both branch targets and the three data fields into the matching EventParameters
 * entries.
 */
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;
using EventAuxiliaries;
using CompoundDataModels;
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace ExecuteAppEventsIde.ExecuteAppIde;

public class ExecuteAppIde : ParentEventIde
{
    /// <summary>
    /// Metadata is passed by position: identifier, label, icon data URI, package and kind.
    /// </summary>
    public InternalEventParameters? _InternalParameters { get; set; } = new InternalEventParameters
        (
            "ExecuteApp",
            "Execute application",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM1IDM1IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNSAzNTsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTMwLjcsMjYuMkgxMy4yYy0yLjQsMC00LjQtMi00LjQtNC40VjQuNGMwLTEuMiwwLjQtMi4zLDEuMy0zLjFDMTAuOSwwLjQsMTIuMSwwLDEzLjIsMGgxNy41DQoJYzEuMiwwLDIuMywwLjQsMy4xLDEuM2MwLjgsMC44LDEuMywxLjksMS4zLDMuMXYxNy41QzM1LjEsMjQuMywzMy4xLDI2LjIsMzAuNywyNi4yTDMwLjcsMjYuMnogTTMwLjcsNi42YzAtMS4yLTAuOS0yLjItMi4xLTIuMg0KCWMwLDAsMCwwLTAuMSwwSDE1LjRjLTEuMiwwLTIuMiwwLjktMi4yLDIuMWMwLDAsMCwwLDAsMGMwLDAuNiwwLjIsMS4xLDAuNiwxLjZjMC40LDAuNCwxLDAuNywxLjYsMC42aDcuOWwtOS41LDkuNQ0KCWMtMC44LDAuOC0wLjgsMi4yLDAsM2MwLjgsMC44LDIuMiwwLjgsMywwbDkuNi05LjZ2OGMwLDAuNiwwLjIsMS4yLDAuNiwxLjZjMC40LDAuNCwxLDAuNiwxLjYsMC42YzEuMiwwLDIuMi0xLDIuMi0yLjJjMCwwLDAsMCwwLDANCglWNi42eiBNMjguNSwzMi44YzAsMS4yLTEsMi4yLTIuMSwyLjJjMCwwLDAsMCwwLDBINC41Yy0xLjIsMC0yLjMtMC40LTMuMS0xLjNjLTAuOC0wLjgtMS4zLTEuOS0xLjMtMy4xVjguN2MwLTEuMiwwLjktMi4yLDIuMS0yLjINCgljMCwwLDAsMCwwLDBjMC42LDAsMS4xLDAuMiwxLjYsMC42YzAuNCwwLjQsMC43LDEsMC42LDEuNnYxOS43YzAsMS4yLDAuOSwyLjIsMi4xLDIuMmMwLDAsMCwwLDAuMSwwaDE5LjcNCglDMjcuNiwzMC42LDI4LjUsMzEuNiwyOC41LDMyLjhMMjguNSwzMi44eiIvPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event"
        );

    public IEnumerable<string>? _Collections { get; set; } = new List<string> { "ExecuteApp" };

    /// <summary>
    /// Search tags; "open" is the only term here that CloseAppIde does not also use.
    /// </summary>
    public IEnumerable<string>? _Tags { get; set; } = new List<string>
    {
        "execute",
        "app",
        "application",
        "open"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The base load comes first, and the event-specific values are written after the mapping
        // so that they take precedence.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        var parameters = Parser.JsonActivityParser.MapJsonToClass
            <ExecuteAppEvents.ExecuteApp.ExecuteAppParameters>(activity.ActivityParameters);

        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Both base calls keep their default arguments, where CloseAppIde passes false; this event
        // reads a False branch target as well as a True one.
        base.LoadActivityParametersDefault();

        base.LoadActivityFlowParametersDefault();

        // Templates are added after the base and flow entries, and their display group is added
        // last.
        EventParameters.AddRange(ExecuteAppIdeParameters.Parameters(this));

        ParameterGroups.AddRange(ExecuteAppIdeParameters.Groups());
    }

    private void LoadValuesFromJson(ExecuteAppEvents.ExecuteApp.ExecuteAppParameters parameters)
    {
        // The branch targets go through UpdateValue, while the three data fields below are
        // assigned directly to ParameterData and skip that call.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);

        // These keys must equal the template names in ExecuteAppIdeParameters.Parameters, because
        // renaming only one side breaks this lookup.
        EventParameters["Path"].ParameterData = parameters.Path;
        EventParameters["TimeOut"].ParameterData = parameters.TimeOut;
        EventParameters["OutputVariableName"].ParameterData = parameters.OutputVariableName;
    }
}
