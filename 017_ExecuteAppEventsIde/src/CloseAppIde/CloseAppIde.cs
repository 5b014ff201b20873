/*
 * Defines the editor-side close-application event: its fixed metadata, its collection and search
 * tags, and two ways to fill its parameter list. LoadActivityParametersDefault builds a fresh set
 * from the base flow entries plus those from CloseAppIdeParameters. LoadActivityParametersFromJson
 * lets the base class load first, then maps the stored JSON to CloseAppParameters and copies two
 * values into existing EventParameters entries by key.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using System.Collections.Generic;

namespace ExecuteAppEventsIde.CloseAppIde;

public class CloseAppIde : ParentEventIde
{
    /// <summary>
    /// Metadata is passed by position: identifier, display label, an SVG icon as a base64 data URI,
    /// then package and kind strings.
    /// </summary>
    public InternalEventParameters? _InternalParameters { get; set; } = new InternalEventParameters
        (
            "CloseApp",
            "Close application",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM1IDM1IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNSAzNTsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTMyLjksNi42YzEuMiwwLDIuMiwxLDIuMiwyLjFjMCwwLDAsMCwwLDB2MjEuOWMwLDEuMi0wLjQsMi4zLTEuMywzLjFDMzMsMzQuNiwzMS45LDM1LDMwLjcsMzVIOC44DQoJYy0xLjIsMC0yLjItMC45LTIuMi0yLjFjMCwwLDAsMCwwLDBjMC0wLjYsMC4yLTEuMSwwLjYtMS42YzAuNC0wLjQsMS0wLjcsMS42LTAuNmgxOS43YzEuMiwwLDIuMi0wLjksMi4yLTIuMWMwLDAsMCwwLDAtMC4xVjguOA0KCUMzMC43LDcuNSwzMS43LDYuNiwzMi45LDYuNkwzMi45LDYuNnoiLz4NCjxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xLjQsMS4zQzAuNSwyLjEsMC4xLDMuMiwwLjEsNC40djE3LjVjMCwxLjIsMC40LDIuMywxLjMsMy4xYzAuOCwwLjgsMS45LDEuMywzLjEsMS4zSDIyYzIuNCwwLDQuNC0yLDQuNC00LjQNCglWNC40djBDMjYuMywyLDI0LjQsMCwyMiwwSDQuNUMzLjMsMCwyLjIsMC40LDEuNCwxLjN6IE0xNy43LDQuNEMxOC4xLDQsMTguOCw0LDE5LjIsNC40YzAsMCwwLDAsMC4xLDAuMUwyMC44LDYNCgljMC40LDAuNCwwLjQsMS4xLDAsMS42bC01LjMsNS4zbDUuMyw1LjNjMC40LDAuNCwwLjQsMS4xLDAsMS42bC0xLjUsMS41Yy0wLjQsMC40LTEuMSwwLjUtMS41LDAuMWMwLDAsMCwwLTAuMS0wLjFsLTUuMy01LjMNCglsLTUuMyw1LjNjLTAuNCwwLjQtMS4xLDAuNC0xLjUsMEw0LDE5LjdjLTAuMi0wLjItMC4zLTAuNS0wLjMtMC44YzAtMC4zLDAuMS0wLjYsMC4zLTAuOGw1LjMtNS4zTDQsNy41QzMuOCw3LjMsMy43LDcsMy43LDYuNw0KCUMzLjcsNi40LDMuOCw2LjIsNCw2bDEuNi0xLjZDNiw0LDYuNyw0LDcuMSw0LjRsNS4zLDUuM0wxNy43LDQuNHoiLz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event"
        );

    /// <summary>
    /// Places this event in the ExecuteApp collection with the other events here; the tag list
    /// below adds search terms.
    /// </summary>
    public IEnumerable<string>? _Collections { get; set; } = new List<string> { "ExecuteApp" };

    public IEnumerable<string>? _Tags { get; set; } = new List<string>
    {
        "execute",
        "app",
        "application",
        "close",
        "closeapp"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The base call runs before the mapping, so the two entries written by LoadValuesFromJson
        // end up with the JSON values and not with anything the base call set.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        var parameters = Parser.JsonActivityParser.MapJsonToClass
            <ExecuteAppEvents.CloseApp.CloseAppParameters>(activity.ActivityParameters);

        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The incoming dualOut is ignored and false is always passed to the base, and the flow
        // setup gets (true, false); in line with this, LoadValuesFromJson reads only a True branch
        // target.
        base.LoadActivityParametersDefault(false);

        base.LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(CloseAppIdeParameters.Parameters(this));

        ParameterGroups.AddRange(CloseAppIdeParameters.Groups());
    }

    private void LoadValuesFromJson(ExecuteAppEvents.CloseApp.CloseAppParameters parameters)
    {
        // Both values go through UpdateValue, and lookup is by string key, so these names must
        // match the entries that the default setup registers.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableProcessName"].UpdateValue(parameters.VariableProcessName);
    }
}
