/*
 * Provides the IDE side of the "Rename header" event. It carries fixed metadata, takes its
 * editable parameters from RenameHeaderIdeParameters, and loads saved activities whose JSON is
 * parsed into RenameHeaderParameters. LoadActivityParametersDefault creates the parameter entries.
 * LoadActivityParametersFromJson fills them by string key, so the keys in LoadValuesFromJson must
 * match the template names TableName, ColumnName, ColumnPosition and NewName.
 */
using ColEvents.RenameHeader;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.RenameHeaderIde
{
    public class RenameHeaderIde : ParentEventIde
    {
        /// <summary>
        /// Metadata is passed by position: the identifier "DataTableRenameHeader", a display title,
        /// an inline SVG image data URI, and two further strings.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } =
            new InternalEventParameters(
                "DataTableRenameHeader",
                "Rename header",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzI5NDI1Nzt9DQoJLnN0MXtmaWxsOiMzMTQ3NUE7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnIGlkPSJieC1yZW5hbWUiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC00LjAxIC00KSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjciIGNsYXNzPSJzdDAiIGQ9Ik00MSw5LjJoLTEuNFYxMkg0MXYxMS4zaC0xLjR2Mi44SDQxYzEuNSwwLDIuOC0xLjIsMi44LTIuOFYxMkM0My44LDEwLjQsNDIuNCw5LjIsNDEsOS4yeg0KCQkJIE0yMSwxNC44aDEyLjl2NS43SDIxVjE0Ljh6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjgiIGNsYXNzPSJzdDAiIGQ9Ik0zNi43LDdINDFWNUgyOS43djJIMzR2Mi4zSDE4LjJjLTEuNSwwLTIuOCwxLjItMi44LDIuOHYxMS4zYzAsMS41LDEuMiwyLjgsMi44LDIuOGgxNS42DQoJCQl2MmgtNC4zdjIuNWgxMS4zdi0yLjVoLTQuM3YtMiBNMTguMiwyMy4zVjExLjhoMTUuNnYxMS4zTDE4LjIsMjMuM0wxOC4yLDIzLjN6Ii8+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNNDYuMywyNC4xaC02LjdjMCwwLjgsMCwxLjcsMCwyLjVoNS40djIySDl2LTIyaDEzLjZjMC0wLjgsMC0xLjcsMC0yLjVINy40Yy0wLjksMC0xLjcsMC42LTEuNSwxLjR2MjQuNg0KCQkJYzAsMC42LDAuNiwxLjQsMS41LDEuNGgzOS4yYzAuOSwwLDEuMS0wLjYsMS4xLTEuNFYyNS41QzQ3LjgsMjQuOSw0Ny4yLDI0LjEsNDYuMywyNC4xeiIvPg0KCQk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMjUuNSwyOS4ydjIwYzAsMC42LDAuNiwwLjksMS40LDAuOWMwLjYsMCwxLjQtMC4zLDEuNC0wLjl2LTIwQzI3LjQsMjkuMiwyNi41LDI5LjIsMjUuNSwyOS4yeiIvPg0KCQk8Zz4NCgkJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODlfMl8iIGNsYXNzPSJzdDEiIGQ9Ik00NS43LDM4LjZINy42Yy0wLjksMC0xLjUtMC44LTEuNS0xLjJjMC0wLjUsMC42LTEuNSwxLjUtMS41SDQ2DQoJCQkJYzAuOSwwLDEuNSwwLjgsMS41LDEuMkM0Ny4yLDM3LjksNDYuNCwzOC42LDQ1LjcsMzguNnoiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K",
                "BasicPackage", "Event");
        /// <summary>
        /// The initialiser creates a new list for each instance, so events never share one sequence
        /// object.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>{"Tables", "Columns"};
        /// <summary>
        /// The tags include singular and plural forms and the joined form "renameheaders", all in
        /// lower-case.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "col", "column", "rename", "header", "headers", "renameheaders" };

        /// <summary>
        /// Parsing happens first, but the parsed values are applied only after the base class has
        /// loaded the shared activity data. If either step throws, none of the event-specific
        /// values are written.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            var jsonVars = JsonActivityParser.MapJsonToClass<RenameHeaderParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(jsonVars);
        }

        /// <summary>
        /// Base defaults and flow parameters are added before this event's templates and its In and
        /// Out groups, and that sequence sets their order in the collections.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            this.EventParameters.AddRange(RenameHeaderIdeParameters.Parameters(this));
            this.ParameterGroups.AddRange(RenameHeaderIdeParameters.Groups());
        }

        /// <summary>
        /// All five values are written unconditionally. ColumnName and ColumnPosition are both
        /// loaded whichever one is set, and NewName is loaded the same way as the inputs even
        /// though the grouping places it under "Out". IdNextActivityTrue is not among this event's
        /// templates and relies on an entry from the inherited setup.
        /// </summary>
        private void LoadValuesFromJson(RenameHeaderParameters parameters)
        {
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["TableName"].UpdateValue(parameters.TableName);
            this.EventParameters["ColumnName"].UpdateValue(parameters.ColumnName);
            this.EventParameters["ColumnPosition"].UpdateValue(parameters.ColumnPosition);
            this.EventParameters["NewName"].UpdateValue(parameters.NewName);
        }
    }
}
