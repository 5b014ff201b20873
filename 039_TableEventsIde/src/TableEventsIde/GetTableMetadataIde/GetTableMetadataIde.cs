/*
 * Defines the event class for getting table metadata, derived from ParentEventIde.
 * LoadActivityParametersDefault builds the parameter list and groups for a new event.
 * LoadActivityParametersFromJson restores a saved activity: it parses the activity's
 * ActivityParameters JSON into GetTableMetadataParameters, runs the base load, and then writes
 * each saved value into EventParameters by key. The three auto-properties supply the event's
 * identity, icon, collection and search tags.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Events;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using TableEvents.GetTableMetadata;

namespace TableEventsIde.TableEventsIde.GetTableMetadataIde
{
    public class GetTableMetadataIde : ParentEventIde
    {
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is parsed before the base load runs, but its values are written only
            // afterwards, by LoadValuesFromJson.
            GetTableMetadataParameters melriBexGetParameters = JsonActivityParser.MapJsonToClass<GetTableMetadataParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(melriBexGetParameters);
        }

        /// <summary>
        /// The dualOut argument is not read: the base is called with false and the flow defaults
        /// with true and false, whatever the caller passes.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false); ;
            base.LoadActivityFlowParametersDefault(true, false);
            // The event-specific parameters and groups are appended after the base and flow
            // defaults, so they come after them in EventParameters and ParameterGroups.
            base.EventParameters.AddRange(GetTableMetadataIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(GetTableMetadataIdeParameters.Groups());
        }

        private void LoadValuesFromJson(GetTableMetadataParameters parameters)
        {
            // Each value is looked up by its key string in EventParameters, so renaming a key in
            // the parameter definitions means renaming it here too.
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["TableName"].UpdateValue(parameters.TableName);
            base.EventParameters["ColsNamesVariableName"].UpdateValue(parameters.ColsNamesVariableName);
            base.EventParameters["NumberOfColsVariableName"].UpdateValue(parameters.NumberOfColsVariableName);
            base.EventParameters["NumberOfRowsVariableName"].UpdateValue(parameters.NumberOfRowsVariableName);

        }

        /// <summary>
        /// The event's identity: an internal name, a display title, an SVG icon embedded as a
        /// base64 data URI, then "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
           "DataTableGetTableMetadata",
           "Get table metadata",
           "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMzMTQ3NUE7fQ0KCS5zdDJ7ZmlsbDojMzI0QTVFO3N0cm9rZTojMzA0NzVBO3N0cm9rZS13aWR0aDowLjU7fQ0KPC9zdHlsZT4NCjxnIGlkPSJ0YWJsZXRhIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMikiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODQiIGNsYXNzPSJzdDAiIGQ9Ik00NS44LDUzSDEyLjZjLTMsMC01LjUtMi41LTUuNS01LjVWNS41QzcsMi41LDkuNiwwLDEyLjYsMGgzMy4xYzMsMCw1LjUsMi41LDUuNSw1LjV2NDEuOQ0KCQlDNTEuMiw1MC41LDQ4LjgsNTMsNDUuOCw1M3ogTTEyLjYsMi4xYy0xLjgsMC0zLjMsMS41LTMuMywzLjN2NDEuOWMwLDEuOCwxLjUsMy4zLDMuMywzLjNoMzMuMWMxLjgsMCwzLjMtMS41LDMuMy0zLjNWNS40DQoJCWMwLTEuOC0xLjUtMy4zLTMuMy0zLjNMMTIuNiwyLjF6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk4NSIgY2xhc3M9InN0MSIgZD0iTTQzLjYsNDYuM0gxNC44Yy0wLjYsMC0xLTAuNC0xLTFWMjVjMC0wLjYsMC40LTEsMS0xaDI4LjdjMC42LDAsMSwwLjQsMSwxdjIwLjINCgkJQzQ0LjYsNDUuOCw0NC4yLDQ2LjMsNDMuNiw0Ni4zeiBNMTYsNDQuMmgyNi41di0xOEgxNlY0NC4yeiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODYiIGNsYXNzPSJzdDEiIGQ9Ik0yMy43LDQ2LjNjLTAuNiwwLTEtMC4zLTEtMC45VjI1LjNjMC4xLTAuNiwwLjYtMC45LDEtMC45YzAuNiwwLDEsMC4zLDEsMC45djIwLjINCgkJQzI0LjcsNDYsMjQuMyw0Ni40LDIzLjcsNDYuM3oiLz4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTg4IiBjbGFzcz0ic3QxIiBkPSJNNDMuNiwzMy4xSDE0LjhjLTAuNiwwLTEtMC40LTEtMXMwLjQtMSwxLTFoMjguN2MwLjYsMCwxLDAuNCwxLDFTNDQuMiwzMy4xLDQzLjYsMzMuMXoiLz4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTg5IiBjbGFzcz0ic3QxIiBkPSJNNDMuNiwzOS43SDE0LjhjLTAuNiwwLTEtMC40LTEtMWMwLTAuNiwwLjQtMSwxLTFoMjguN2MwLjYsMCwxLDAuNCwxLDENCgkJUzQ0LjIsMzkuNyw0My42LDM5Ljd6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk5MCIgY2xhc3M9InN0MiIgZD0iTTI1LjYsMTcuMmMtMC4xLDAtMC4zLDAtMC40LTAuMWwtNC4zLTMuNmMtMC4zLTAuMy0wLjMtMC43LTAuMS0xYzAsMCwwLDAsMC4xLTAuMWw0LjMtMy42DQoJCWMwLjMtMC4zLDAuNy0wLjEsMSwwLjFzMC4xLDAuNy0wLjEsMWwwLDBMMjIuMywxM2wzLjcsMy4xYzAuMywwLjMsMC4zLDAuNywwLjEsMUMyNi4xLDE3LjEsMjUuOCwxNy4yLDI1LjYsMTcuMkwyNS42LDE3LjJ6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk5MSIgY2xhc3M9InN0MiIgZD0iTTMyLjgsMTcuMmMtMC40LDAtMC43LTAuMy0wLjctMC43YzAtMC4xLDAuMS0wLjQsMC4zLTAuNmwzLjctMy4xbC0zLjctMw0KCQlDMzIsOS40LDMyLDksMzIuMiw4LjdjMC4zLTAuMywwLjctMC4zLDEtMC4xbDQuMywzLjZjMC4zLDAuMywwLjMsMC43LDAuMSwxYzAsMCwwLDAtMC4xLDAuMWwtNC4zLDMuNg0KCQlDMzMuMiwxNy4yLDMyLjksMTcuMiwzMi44LDE3LjJ6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk5MiIgY2xhc3M9InN0MiIgZD0iTTI4LjUsMThMMjguNSwxOGMtMC40LTAuMS0wLjctMC40LTAuNy0wLjlsMCwwbDEuNS04LjdjMC0wLjQsMC40LTAuNiwwLjktMC42DQoJCWMwLjQsMCwwLjYsMC40LDAuNiwwLjlsMCwwbDAsMGwtMS41LDguN0MyOS4yLDE3LjcsMjguOSwxOCwyOC41LDE4eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
           "BasicPackage", "Event");


        /// <summary>
        /// Places the event in the "Tables" collection, which JoinTablesIde also uses.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Tables" };

        /// <summary>
        /// Lower-case tag words, including the joined name "gettablemetadata".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "tables", "get", "metadata", "gettablemetadata" };
    }
}
