/*
 * Defines the swap-columns event with its fixed metadata (an identifier, the title, an SVG icon
 * given as a base64 data URI, and the strings BasicPackage and Event) and the collections and
 * search tags it is listed under. LoadActivityParametersDefault fills the inherited
 * EventParameters and ParameterGroups from SwapColsIdeParameters. LoadActivityParametersFromJson
 * maps a saved activity's JSON into SwapColsParameters and then copies each field into the
 * EventParameters entry of the same name.
 */
using Parser;
using ColEvents.SwapCols;
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using EventAuxiliaries;

namespace TableEventsIde.ColEventsIde.SwapColsIde
{
    /// <summary>
    /// EventParameters, ParameterGroups and the base load methods come from ParentEventIde; this
    /// class adds only the swap-specific templates and the copying of saved values.
    /// </summary>
    public class SwapColsIde : ParentEventIde
    { 
        /// <summary>
        /// Passed by position: an identifier string, the display title, an SVG icon as a base64
        /// data URI, then BasicPackage and Event.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new
        (
            "DataTableSwapCols",
            "Swap columns",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggaWQ9IlRyYXphZG9fMTkzNiIgY2xhc3M9InN0MCIgZD0iTTQ4LjUsNTEuOWgtNy4xYy0yLDAtMy42LTEuNy0zLjYtMy44VjcuOGMwLTIuMiwxLjYtMy44LDMuNi0zLjhoNy4xYzIsMCwzLjYsMS43LDMuNiwzLjgNCgl2NDAuNEM1Mi4xLDUwLjIsNTAuNSw1MS45LDQ4LjUsNTEuOXogTTQxLjQsNi42Yy0wLjcsMC0xLjIsMC41LTEuMiwxLjJ2NDAuNGMwLDAuNywwLjYsMS4yLDEuMiwxLjJoNy4xYzAuNywwLDEuMi0wLjUsMS4yLTEuMlY3LjgNCgljMC0wLjctMC42LTEuMi0xLjItMS4ySDQxLjR6Ii8+DQo8cGF0aCBpZD0iVHJhemFkb18xOTM2XzJfIiBjbGFzcz0ic3QwIiBkPSJNMTEuNiw1MS45SDQuNWMtMiwwLTMuNi0xLjctMy42LTMuOFY3LjhDMC45LDUuNiwyLjUsNCw0LjUsNGg3LjFjMiwwLDMuNiwxLjcsMy42LDMuOA0KCXY0MC40QzE1LjIsNTAuMiwxMy42LDUxLjksMTEuNiw1MS45eiBNNC41LDYuNmMtMC43LDAtMS4yLDAuNS0xLjIsMS4ydjQwLjRjMCwwLjcsMC42LDEuMiwxLjIsMS4yaDcuMWMwLjcsMCwxLjItMC41LDEuMi0xLjJWNy44DQoJYzAtMC43LTAuNi0xLjItMS4yLTEuMkg0LjV6Ii8+DQo8Zz4NCgk8ZyBpZD0ibWQtc3dhcF8yXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTMgLTcuNjg4KSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NzJfMl8iIGNsYXNzPSJzdDAiIGQ9Ik0yNS4yLDQwLjVsLTMuNSwzLjNsMy41LDMuNSBNMjUuMiw0My4zaDEydi04LjdsLTEzLjYtMC4xdi0xLjZoMTUuMnYxMS43SDI1LjJWNDMuM3oiDQoJCQkvPg0KCTwvZz4NCgk8ZyBpZD0ibWQtc3dhcF8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTMgLTcuNjg4KSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NzJfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0zMy44LDMyLjFsMy41LTMuM2wtMy41LTMuNSBNMzMuOCwyOS40aC0xMlYzOGwxMy42LDAuMXYxLjZIMjAuMVYyOC4xaDEzLjhWMjkuNHoiLz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event"
        );
        /// <summary>
        /// Collections and tags are settable string lists set up inline, so each instance starts
        /// with its own list.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() 
        {
            "Tables",
            "Columns"
        };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() 
        {
            "table",
            "datatable",
            "col",
            "column",
            "swap",
            "change",
            "interchange",
            "swapcolumns"
        };
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped before the base method runs, but the fields are copied only after
            // the base method returns, so the saved values are written last.
            SwapColsParameters activityParameters = JsonActivityParser.MapJsonToClass<SwapColsParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(activityParameters);
        }

        /// <summary>
        /// dualOut is not passed on. The base defaults always load with false and the flow defaults
        /// with true, false, whatever the caller passes. Templates are added before their groups,
        /// and the groups refer to the templates by name.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            base.EventParameters.AddRange(SwapColsIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(SwapColsIdeParameters.Groups());
        }
        /// <summary>
        /// Entries are looked up by string name. These names must match the template names in
        /// SwapColsIdeParameters.Parameters, so renaming one means renaming the other.
        /// IdNextActivityTrue is not one of those templates.
        /// </summary>
        private void LoadValuesFromJson(SwapColsParameters parameters)
		{
			base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["TableName"].UpdateValue(parameters.TableName);
            base.EventParameters["ColumnNameStart"].UpdateValue(parameters.ColumnNameStart);
            base.EventParameters["PositionStart"].UpdateValue(parameters.PositionStart);
            base.EventParameters["ColumnNameEnd"].UpdateValue(parameters.ColumnNameEnd);
            base.EventParameters["PositionEnd"].UpdateValue(parameters.PositionEnd);
        }
    }
}
