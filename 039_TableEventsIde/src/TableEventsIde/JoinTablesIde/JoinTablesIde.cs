/*
 * Defines the event class for joining two tables, built the same way as GetTableMetadataIde. The
 * default setup appends the five parameters and the In and Out groups from JoinTablesIdeParameters
 * after the base and flow defaults. Loading from JSON maps ActivityParameters onto
 * JoinTablesParameters and runs the base load. It then copies the next-activity id and the five
 * join values into EventParameters by key. The remaining properties give the event's identity,
 * icon, collection and tags.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Events;
using EventAuxiliaries;
using Parser;
using TableEvents.JoinTables;

namespace TableEventsIde.TableEventsIde.JoinTablesIde
{
    public class JoinTablesIde : ParentEventIde
    {
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Parsed first and applied last: the values reach EventParameters only after the base
            // load has finished.
            JoinTablesParameters joinTablesParameters = JsonActivityParser.MapJsonToClass<JoinTablesParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(joinTablesParameters);
        }

        /// <summary>
        /// dualOut is ignored; the base calls get the same fixed arguments as in
        /// GetTableMetadataIde.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false); ;
            base.LoadActivityFlowParametersDefault(true, false);
            // Each call builds a new template collection bound to this instance as the parent
            // event.
            base.EventParameters.AddRange(JoinTablesIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(JoinTablesIdeParameters.Groups());

        }

        private void LoadValuesFromJson(JoinTablesParameters parameters)
        {
            // IdNextActivityTrue is not one of the templates that JoinTablesIdeParameters adds.
            // The other five keys match those templates exactly, so renaming one there means
            // renaming it here.
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["Table1"].UpdateValue(parameters.Table1);
            base.EventParameters["Table2"].UpdateValue(parameters.Table2);
            base.EventParameters["ColumnNameTable1"].UpdateValue(parameters.ColumnNameTable1);
            base.EventParameters["ColumnNameTable2"].UpdateValue(parameters.ColumnNameTable2);
            base.EventParameters["NewTableName"].UpdateValue(parameters.NewTableName);

        }

        /// <summary>
        /// Internal name "DataTableJoinTables" and title "Join tables", followed by an SVG icon as
        /// a base64 data URI, then "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
           "DataTableJoinTables",
           "Join tables",
           "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMzMTQ3NUE7c3Ryb2tlOiMzMTQ3NUE7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDJ7ZmlsbDojMzE0NzVBO30NCjwvc3R5bGU+DQo8ZyBpZD0iYWRkIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgxNy4xNTIgLTAuMDMzKSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTY2MSIgY2xhc3M9InN0MCIgZD0iTTE1LjcsMTEuMmMwLDAuNy0wLjYsMS4zLTEuMywxLjNsMCwwaC0zLjh2NC4zYzAsMC43LTAuNywxLjMtMS41LDEuMw0KCQljLTAuNywwLTEuMy0wLjYtMS4zLTEuM3YtNC4xSDQuMWMtMC43LDAtMS41LTAuNi0xLjUtMS4zYzAtMC43LDAuNi0xLjUsMS4zLTEuNWMwLDAsMCwwLDAuMSwwaDMuN1Y2LjJjMC0wLjcsMC43LTEuMywxLjUtMS4zDQoJCXMxLjMsMC42LDEuMywxLjN2My43aDMuN0MxNS4xLDkuOCwxNS43LDEwLjQsMTUuNywxMS4yTDE1LjcsMTEuMnoiLz4NCjwvZz4NCjxnPg0KCTxnPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTg1XzJfIiBjbGFzcz0ic3QxIiBkPSJNMjMuNiw0NUgxLjJjLTAuNCwwLTAuOS0wLjMtMC45LTAuOVYyMS44Yy0wLjEtMC4zLDAuMy0wLjksMC45LTAuOWgyMi4yDQoJCQljMC40LDAsMC45LDAuMywwLjksMC45djIyLjVDMjQuMyw0NC41LDI0LjEsNDUsMjMuNiw0NXogTTIuMSw0My4yaDIwLjd2LTIxSDIuMVY0My4yeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTg2XzJfIiBjbGFzcz0ic3QxIiBkPSJNMTIuNCw0NC41Yy0wLjQsMC0wLjktMC4zLTAuOS0xVjIyLjJjMC0wLjcsMC40LTEsMC45LTFzMC45LDAuMywwLjksMXYyMS40DQoJCQlDMTMuMyw0NC4yLDEyLjgsNDQuNSwxMi40LDQ0LjV6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODgiIGNsYXNzPSJzdDEiIGQ9Ik0yMy4xLDMwSDEuNGMtMC40LDAtMC45LTAuNC0wLjktMC45YzAtMC4zLDAuNC0wLjksMC45LTAuOWgyMmMwLjQsMCwwLjksMC40LDAuOSwwLjkNCgkJCVMyMy42LDMwLDIzLjEsMzB6Ii8+DQoJCTxnPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMTk4OSIgY2xhc3M9InN0MSIgZD0iTTIzLjEsMzcuOEgxLjRjLTAuNCwwLTAuOS0wLjQtMC45LTAuOWMwLTAuMywwLjMtMSwwLjktMWgyMmMwLjQsMCwwLjksMC40LDAuOSwwLjkNCgkJCQlDMjQsMzcuMiwyMy42LDM3LjgsMjMuMSwzNy44eiIvPg0KCQk8L2c+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTg1XzFfIiBjbGFzcz0ic3QxIiBkPSJNNTIuMiw0NS4xSDI5LjZjLTAuNCwwLTAuOS0wLjMtMC45LTAuOVYyMS44Yy0wLjEtMC4zLDAuMy0wLjksMC45LTAuOWgyMi4yDQoJCQljMC40LDAsMC45LDAuMywwLjksMC45djIyLjVDNTIuOCw0NC41LDUyLjUsNDUuMSw1Mi4yLDQ1LjF6IE0zMC42LDQzLjNoMjAuN3YtMjFIMzAuNlY0My4zeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTg2XzFfIiBjbGFzcz0ic3QxIiBkPSJNNDAuNyw0NC41Yy0wLjQsMC0wLjktMC4zLTAuOS0xVjIyLjJjMC0wLjcsMC40LTEsMC45LTFjMC40LDAsMC45LDAuMywwLjksMXYyMS40DQoJCQlDNDEuOCw0NC4yLDQxLjMsNDQuNSw0MC43LDQ0LjV6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODhfMV8iIGNsYXNzPSJzdDEiIGQ9Ik01MS41LDMwLjNIMjkuN2MtMC40LDAtMC45LTAuNC0wLjktMC45YzAtMC4zLDAuNC0wLjksMC45LTAuOWgyMg0KCQkJYzAuNCwwLDAuOSwwLjQsMC45LDAuOUM1Mi42LDI5LjcsNTEuOSwzMC4zLDUxLjUsMzAuM3oiLz4NCgkJPGc+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTg5XzFfIiBjbGFzcz0ic3QxIiBkPSJNNTEuNSwzNy45SDI5LjdjLTAuNCwwLTAuOS0wLjQtMC45LTAuOXMwLjMtMSwwLjktMWgyMmMwLjQsMCwwLjksMC40LDAuOSwwLjkNCgkJCQlDNTIuMywzNy4zLDUxLjksMzcuOSw1MS41LDM3Ljl6Ii8+DQoJCTwvZz4NCgk8L2c+DQo8L2c+DQo8cmVjdCB4PSI0MS42IiB5PSIyMi4yIiBjbGFzcz0ic3QyIiB3aWR0aD0iMTAuMyIgaGVpZ2h0PSI3LjIiLz4NCjxyZWN0IHg9IjEyLjkiIHk9IjI5LjIiIGNsYXNzPSJzdDIiIHdpZHRoPSIxMC4zIiBoZWlnaHQ9IjcuMiIvPg0KPC9zdmc+DQo=",
           "BasicPackage", "Event");

        /// <summary>
        /// Shares the "Tables" collection with GetTableMetadataIde.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Tables" };

        /// <summary>
        /// Lower-case tag words, including the joined name "jointables".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "tables", "join", "jointables" };
    }
}
