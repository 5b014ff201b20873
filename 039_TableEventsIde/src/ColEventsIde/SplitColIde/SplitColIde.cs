/*
 * Describes a table event identified as DataTableSplitCol ("Split column") and builds its editable
 * parameters. LoadActivityParametersDefault creates the parameter list from the base defaults plus
 * the templates and groups in SplitColIdeParameters. LoadActivityParametersFromJson maps a stored
 * activity's JSON onto SplitColParameters and writes the values into those entries by name. It
 * follows the same pattern as SelectColIde but has six event-specific entries: the source table,
 * the column chosen by name or position, the split point chosen by separator or position, and
 * whether to keep the original column.
 */
using CompoundDataModels.Interfaces;
using EventAuxiliaries;
using DataModels;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.SplitColIde
{
    public class SplitColIde : ParentEventIde
    {
        /// <summary>
        /// The new modifier hides the base property, so a reference typed as ParentEventIde sees
        /// the base value instead. The third argument is an SVG icon encoded as a base64 data URI.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } = 
            new InternalEventParameters("DataTableSplitCol", "Split column",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMyOTQyNTc7fQ0KPC9zdHlsZT4NCjxwYXRoIGlkPSJUcmF6YWRvXzE5MzYiIGNsYXNzPSJzdDAiIGQ9Ik00OC41LDUxLjloLTcuMWMtMiwwLTMuNi0xLjctMy42LTMuOFY3LjhjMC0yLjIsMS42LTMuOCwzLjYtMy44aDcuMWMyLDAsMy42LDEuNywzLjYsMy44DQoJdjQwLjRDNTIuMSw1MC4yLDUwLjUsNTEuOSw0OC41LDUxLjl6IE00MS40LDYuNmMtMC43LDAtMS4yLDAuNS0xLjIsMS4ydjQwLjRjMCwwLjcsMC42LDEuMiwxLjIsMS4yaDcuMWMwLjcsMCwxLjItMC41LDEuMi0xLjJWNy44DQoJYzAtMC43LTAuNi0xLjItMS4yLTEuMkg0MS40eiIvPg0KPHBhdGggaWQ9IlRyYXphZG9fMTkzNl8yXyIgY2xhc3M9InN0MCIgZD0iTTExLjYsNTEuOUg0LjVjLTIsMC0zLjYtMS43LTMuNi0zLjhWNy44QzAuOSw1LjYsMi41LDQsNC41LDRoNy4xYzIsMCwzLjYsMS43LDMuNiwzLjgNCgl2NDAuNEMxNS4yLDUwLjIsMTMuNiw1MS45LDExLjYsNTEuOXogTTQuNSw2LjZjLTAuNywwLTEuMiwwLjUtMS4yLDEuMnY0MC40YzAsMC43LDAuNiwxLjIsMS4yLDEuMmg3LjFjMC43LDAsMS4yLTAuNSwxLjItMS4yVjcuOA0KCWMwLTAuNy0wLjYtMS4yLTEuMi0xLjJINC41eiIvPg0KPHBhdGggaWQ9IlRyYXphZG9fMTk2OSIgY2xhc3M9InN0MSIgZD0iTTI1LjMsNGgyLjR2NDcuOWgtMi40VjR6Ii8+DQo8L3N2Zz4NCg==",
            "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Tables", "Columns" };

        /// <summary>
        /// Besides the table and column words, the tags include two verbs for splitting and the
        /// joined form splitcolumn.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "table", "datatable", "col", "column", "split", "divide", "splitcolumn" };

        /// <summary>
        /// The JSON is parsed before the base load. The values are written afterwards, so the
        /// stored values win over anything the base call places in the same entries.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            ColEvents.SplitCol.SplitColParameters parameters = Parser.JsonActivityParser.MapJsonToClass<ColEvents.SplitCol.SplitColParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Runs the base defaults first, then the flow parameters, and only then appends this
        /// event's templates and its In and Specific groups. LoadValuesFromJson depends on this
        /// full list already existing.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            base.EventParameters.AddRange(SplitColIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(SplitColIdeParameters.Groups());
        }

        /// <summary>
        /// Seven lookups by key. Six of the keys come from SplitColIdeParameters.Parameters.
        /// IdNextActivityTrue is not one of those templates and must come from the base setup.
        /// </summary>
        private void LoadValuesFromJson(ColEvents.SplitCol.SplitColParameters parameters)
        {
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["TableName"].UpdateValue(parameters.TableName);
            base.EventParameters["ColumnName"].UpdateValue(parameters.ColumnName);
            base.EventParameters["ColumnPosition"].UpdateValue(parameters.ColumnPosition);
            base.EventParameters["Separator"].UpdateValue(parameters.Separator);
            base.EventParameters["SeparatorPosition"].UpdateValue(parameters.SeparatorPosition);
            // KeepOriginal is the only boolean entry; its template default is false.
            base.EventParameters["KeepOriginal"].UpdateValue(parameters.KeepOriginal);
        }
    }
}
