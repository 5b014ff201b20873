/*
 * Provides the IDE side of the "Move column" event as a ParentEventIde subclass. It carries fixed
 * metadata, builds its editable parameters from MoveColIdeParameters, and fills those parameters
 * from a saved activity. There are two separate loading paths. LoadActivityParametersDefault
 * creates the parameter entries. LoadActivityParametersFromJson parses the stored JSON into
 * MoveColParameters and writes its fields into entries looked up by string key. The keys used in
 * LoadValuesFromJson therefore have to match the names declared in
 * MoveColIdeParameters.Parameters, and those entries have to exist before any value is written.
 */
using ColEvents.MoveCol;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.MoveColIde
{
    /// <summary>
    /// The class declares no fields of its own. All per-instance parameter state lives in the
    /// inherited EventParameters and ParameterGroups collections that the methods below fill.
    /// </summary>
    public class MoveColIde : ParentEventIde
    {
        /// <summary>
        /// Metadata is passed by position: an identifier, a display title, an inline SVG image data
        /// URI, and two further strings. The identifier "DataTableMoveCol" differs from both the
        /// class name and the JSON parameter type.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } =
            new InternalEventParameters(
                "DataTableMoveCol",
                "Move column",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNTt9DQo8L3N0eWxlPg0KPGcgaWQ9IkdydXBvXzI3OV8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNjU5IDk2Mi4yMTYpIj4NCgk8ZyBpZD0iY29ycmVjdG9fMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDc1OSA4NDQuNjAzKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzZfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzA3LjktMTc1My44aC03LjJjLTEuOSwwLTMuNi0xLjYtMy42LTMuNnYtMzcuOWMwLTEuOSwxLjYtMy42LDMuNi0zLjZoNy4yDQoJCQljMS45LDAsMy42LDEuNiwzLjYsMy42djM3LjlDLTcwNC41LTE3NTUuNS03MDYtMTc1My44LTcwNy45LTE3NTMuOHogTS03MTUuMS0xNzk2LjRjLTAuNiwwLTEuMiwwLjYtMS4yLDEuMnYzNy45DQoJCQljMCwwLjYsMC42LDEuMiwxLjIsMS4yaDcuMmMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03MTUuMXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzN18xXyIgY2xhc3M9InN0MCIgZD0iTS03MzQtMTc1My44aC0xOC45Yy0xLjksMC0zLjYtMS42LTMuNi0zLjZ2LTM3LjljMC0xLjksMS42LTMuNiwzLjYtMy42aDE4LjkNCgkJCWMxLjksMCwzLjYsMS42LDMuNiwzLjZ2MzcuOUMtNzMwLjQtMTc1NS41LTczMi4xLTE3NTMuOC03MzQtMTc1My44eiBNLTc1Mi45LTE3OTYuNGMtMC42LDAtMS4yLDAuNi0xLjIsMS4ydjM3LjkNCgkJCWMwLDAuNiwwLjYsMS4yLDEuMiwxLjJoMTguOWMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03NTIuOXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzOF8xXyIgY2xhc3M9InN0MCIgZD0iTS03MDUuNy0xNzc1LjFoLTExLjhjLTAuNiwwLTEuMi0wLjYtMS4yLTEuMmMwLTAuNiwwLjYtMS4yLDEuMi0xLjJoMTEuOA0KCQkJYzAuNiwwLDEuMiwwLjYsMS4yLDEuMkMtNzA0LjUtMTc3NS43LTcwNC45LTE3NzUuMS03MDUuNy0xNzc1LjFMLTcwNS43LTE3NzUuMUwtNzA1LjctMTc3NS4xeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM5XzFfIiBjbGFzcz0ic3QwIiBkPSJNLTczMS42LTE3NzUuMWgtMjMuN2MtMC42LDAtMS4yLTAuNi0xLjItMS4yYzAtMC42LDAuNi0xLjIsMS4yLTEuMmgyMy43DQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4yQy03MzAuNC0xNzc1LjctNzMxLTE3NzUuMS03MzEuNi0xNzc1LjF6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NDBfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzQzLjUtMTc1My44Yy0wLjYsMC0xLjItMC42LTEuMi0xLjJ2LTQyLjZjMC0wLjYsMC42LTEuMiwxLjItMS4yDQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4ydjQyLjZDLTc0Mi4zLTE3NTQuNC03NDIuOC0xNzUzLjgtNzQzLjUtMTc1My44eiIvPg0KCTwvZz4NCjwvZz4NCjxnIGlkPSJhcnJvd3MtbW92ZSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTQuNjkgLTAuMzg3KSI+DQoJPGcgaWQ9IkdydXBvXzI4NCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTAuMDAzIC0wLjAwMykiPg0KCQk8cGF0aCBpZD0iVHJhemFkb18yMDMzIiBjbGFzcz0ic3QxIiBkPSJNMTgsMC45YzAuMS0wLjEsMC40LTAuMSwwLjYsMGwwLDBsMS43LDEuN2MwLjEsMC4xLDAuMSwwLjQsMCwwLjZjLTAuMSwwLjEtMC40LDAuMS0wLjYsMA0KCQkJbC0xLTF2My4yYzAsMC4zLTAuMSwwLjQtMC40LDAuNGMtMC4xLDAuMS0wLjQtMC4xLTAuNC0wLjNsMCwwVjIuMmwtMC45LDFjLTAuMSwwLjEtMC40LDAuMS0wLjYsMGMtMC4zLTAuMS0wLjMtMC40LTAuMS0wLjZsMCwwDQoJCQlMMTgsMC45eiBNMTguMyw5LjNjMC4zLDAsMC40LDAuMSwwLjQsMC40bDAsMHYzLjJsMS0xYzAuMS0wLjEsMC40LTAuMSwwLjYsMGMwLjEsMC4xLDAuMSwwLjQsMCwwLjZsLTEuNywxLjcNCgkJCWMtMC4xLDAuMS0wLjQsMC4xLTAuNiwwbDAsMGwtMS43LTEuN2MtMC4xLTAuMS0wLjEtMC40LDAtMC42YzAuMS0wLjEsMC40LTAuMSwwLjYsMGwxLDFWOS43QzE3LjksOS41LDE4LjIsOS4zLDE4LjMsOS4zTDE4LjMsOS4zDQoJCQlMMTguMyw5LjN6IE0xMS42LDcuOWMtMC4xLTAuMS0wLjEtMC40LDAtMC42bDAsMGwxLjctMS43YzAuMS0wLjEsMC40LTAuMSwwLjYsMHMwLjEsMC40LDAsMC42bC0xLDFoMy4yYzAuMywwLDAuNCwwLjEsMC40LDAuNA0KCQkJYzAsMC4zLTAuMSwwLjQtMC40LDAuNGwwLDBoLTMuMmwxLDFjMC4xLDAuMSwwLjEsMC40LDAsMC42cy0wLjQsMC4xLTAuNiwwTDExLjYsNy45eiBNMjAuMSw3LjZjMC0wLjMsMC4xLTAuNCwwLjQtMC40aDMuMmwtMS0xDQoJCQljLTAuMS0wLjEtMC4xLTAuNCwwLTAuNnMwLjQtMC4xLDAuNiwwTDI1LDcuM2MwLjEsMC4xLDAuMSwwLjQsMCwwLjZsMCwwbC0xLjcsMS43Yy0wLjEsMC4xLTAuNCwwLjEtMC42LDBzLTAuMS0wLjQsMC0wLjZsMS0xDQoJCQloLTMuMkMyMC4yLDgsMjAuMSw3LjksMjAuMSw3LjZMMjAuMSw3LjZ6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=",
                "BasicPackage", "Event");
        /// <summary>
        /// The property initialiser runs for each instance, so every event gets its own list, and
        /// replacing the sequence on one event leaves the others untouched.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>{"Tables", "Columns"};
        /// <summary>
        /// All tags are lower-case, and the joined form "movecolumn" is listed alongside the
        /// separate words.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "col", "column", "move", "movecolumn" };

        /// <summary>
        /// The JSON is parsed before the base call but applied after it. The base class processes
        /// the shared activity data first, and then the event-specific values are written into the
        /// matching entries. If parsing or the base call throws, none of the parsed values are
        /// applied.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            var jsonVars = JsonActivityParser.MapJsonToClass<MoveColParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(jsonVars);
        }

        /// <summary>
        /// The order of steps sets the order in both collections: base defaults come first, then
        /// the flow parameters, then this event's four input templates and its single "In" group
        /// are appended.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            this.EventParameters.AddRange(MoveColIdeParameters.Parameters(this));
            this.ParameterGroups.AddRange(MoveColIdeParameters.Groups());
        }

        /// <summary>
        /// Each line looks up a parameter by its string key and updates it from the property of the
        /// same name on the parsed object. IdNextActivityTrue is not one of the four templates
        /// added by MoveColIdeParameters, so its entry comes from the inherited default or flow
        /// setup.
        /// </summary>
        private void LoadValuesFromJson(MoveColParameters parameters)
        {
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["TableName"].UpdateValue(parameters.TableName);
            this.EventParameters["ColumnName"].UpdateValue(parameters.ColumnName);
            this.EventParameters["PositionStart"].UpdateValue(parameters.PositionStart);
            this.EventParameters["PositionEnd"].UpdateValue(parameters.PositionEnd);
        }
    }
}
