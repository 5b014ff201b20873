/*
 * Describes the locate-file event for the editor: its name strings, inline icon, collection and
 * search tags, and how its parameter entries are created and filled. LoadActivityParametersDefault
 * builds the entry set, and LoadActivityParametersFromJson reads a saved activity back into it.
 * Reloading maps the activity's JSON onto the runtime LocateFileParameters type, runs the base
 * loading, then writes five values into entries looked up by property name, so entries must exist
 * under those names.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components.Forms;
using LocateEventParameters = FilesEvents.Files.LocateFile.LocateFileParameters;

namespace FilesEventsIde.Files.LocateFileIde
{
    /// <summary>
    /// EventParameters and ParameterGroups, which the methods below fill, are inherited from
    /// ParentEventIde; this class's own state is just its three properties.
    /// </summary>
    public class LocateFileIde : ParentEventIde
    {

        #region Internal parameters
        /// <summary>
        /// Fixed at construction from two name strings, an SVG icon embedded as a base64 data URI,
        /// and two more strings; the icon needs no separate file.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "LocateFile",
            "Locate file",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8cGF0aCBpZD0iVHJhemFkb18xOTg4IiBjbGFzcz0ic3QzIiBkPSJNNDEuMSw0MC4zYy0xLDAtMS44LDAuOC0xLjgsMS44YzAsMSwwLjgsMS44LDEuOCwxLjhzMS44LTAuOCwxLjgtMS44DQoJQzQyLjgsNDEuMSw0Mi4xLDQwLjMsNDEuMSw0MC4zeiIvPg0KPHBhdGggaWQ9IlRyYXphZG9fMTk4OSIgY2xhc3M9InN0MyIgZD0iTTQzLjgsMzkuM2MtMS43LTEuNy00LjQtMS43LTYsMGMtMS4zLDEuMy0xLjcsMy43LTAuNSw1LjRsMyw0LjVjMC4yLDAuMywwLjcsMC41LDEsMC4yDQoJYzAuMiwwLDAuMi0wLjIsMC4yLTAuMmwzLTQuNUM0NS40LDQzLDQ1LjEsNDAuOCw0My44LDM5LjN6Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDAiIGN4PSI0MC45IiBjeT0iNDIuMiIgcj0iMS44Ii8+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event"
        );
        #endregion

        #region Implemted values
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Files" };
        /// <summary>
        /// Tags are all lowercase and list the joined forms, such as locatefile, next to the single
        /// words.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "files", "folders", "file", "folder", "locate", "locatefile", "locatefiles"};
        #endregion

        #region Parameters update methods from JSON
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Uses the runtime event's parameter class (aliased as LocateEventParameters), so the
            // keys read in LoadValuesFromJson are that class's property names.
            LocateEventParameters lfc = Parser.JsonActivityParser.MapJsonToClass<LocateEventParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Called after the base load, so within this method these five writes are the last to
            // touch their entries.
            LoadValuesFromJson(lfc);
        }


        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Three steps build the entry set: shared base entries, the flow entries, then this
            // event's own templates and groups.
            base.LoadActivityParametersDefault();
            LoadActivityFlowParametersDefault();

            // Passes this instance as the parent event of each template; Groups takes no
            // arguments.
            EventParameters.AddRange(LocateFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(LocateFileIdeParameters.Groups());
        }

        /// <summary>
        /// Each key comes from nameof on the parsed object, so it equals the property name;
        /// renaming a property in LocateFileParameters renames the key looked up here, and the
        /// registered entries must follow.
        /// </summary>
        private void LoadValuesFromJson(LocateEventParameters parameters)
        {
            EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters[nameof(parameters.IdNextActivityFalse)].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters[nameof(parameters.FileName)].UpdateValue(parameters.FileName);
            EventParameters[nameof(parameters.InitialFolder)].UpdateValue(parameters.InitialFolder);
            EventParameters[nameof(parameters.VariableName)].UpdateValue(parameters.VariableName);
        }
        #endregion
    }
}
