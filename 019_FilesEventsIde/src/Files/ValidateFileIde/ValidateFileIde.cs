/*
 * Editor-side model for an activity with Path and FileName inputs and both a true and a false
 * outgoing branch, built on ParentEventIde. The defaults combine the base parameters, both flow
 * links, and the templates and groups from ValidateFileIdeParameters. Loading maps the stored JSON
 * onto ValidateFileParameters before the base load, then writes the two branch ids, Path and
 * FileName into EventParameters by name. GetBaseActivityFromParameters goes the other way: it
 * splits EventParameters into common pairs and event-specific pairs and packs the event-specific
 * pairs into the ActivityParameters JSON string.
 */
using CompoundDataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Files.ValidateFile;
using Parser;

namespace FilesEventsIde.Files.ValidateFileIde
{
    /// <summary>
    /// Represents the IDE event that validates a file.
    /// </summary>
    public class ValidateFileIde : ParentEventIde
    {
        /// <summary>
        /// Loads the activity parameters from the JSON representation.
        /// </summary>
        /// <param name="activity">The BaseActivity object representing the activity.</param>
        /// <param name="variables">The list of variables used in the activity.</param>
        /// <param name="activities">The list of IEventIde objects representing the activities.</param>

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Here the mapping runs before the base load, the reverse of WriteToFileIde. It reads
            // only activity.ActivityParameters.
            ValidateFileParameters parameters = JsonActivityParser.MapJsonToClass<ValidateFileParameters>(activity.ActivityParameters!);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Loads the activity parameters with default values.
        /// </summary>
        /// <param name="dualOut">Specifies whether to load the parameters for a dual output activity.</param>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not forwarded, and true is passed instead. Both flow links
            // are requested, which matches the IdNextActivityTrue and IdNextActivityFalse entries
            // restored in LoadValuesFromJson.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ValidateFileIdeParameters.Parameters(parentEvent: this));
            ParameterGroups.AddRange(ValidateFileIdeParameters.Groups());

        }

        /// <summary>
        /// Gets the BaseActivity from the parameters.
        /// </summary>
        /// <returns>
        /// The BaseActivity object representing the parameters.
        /// </returns>
        public override BaseActivity GetBaseActivityFromParameters()
        {
            // listBase collects the shared activity fields, and listActivities collects the
            // event-specific fields that become the JSON payload.
            List<KeyValuePair<string, object>> listBase = new();
            List<KeyValuePair<string, object>> listActivities = new();
            // Common pairs come from the internal metadata, the parameters and the groups. The
            // loop below skips every parameter listed as a leaf of the Common group, so those stay
            // out of the JSON. This lookup needs a group named Common to exist.
            listBase.AddRange(ActivitySerializer.GetCommonParameterPairs(InternalParameters, EventParameters, ParameterGroups));
            // Datos del formulario
            foreach (var parameter in EventParameters.Where(p => !ParameterGroups["Common"].ParameterLeaves.Any(l => l.ParameterName.Equals(p.ParameterName))))
            {
                // Parameters whose ParameterType.ToString() is WindowsExplorerFileOrFolder are
                // left out of the JSON entirely. A differently spelled type name would no longer
                // be skipped.
                if (parameter.ParameterType.ToString() == "WindowsExplorerFileOrFolder")
                {
                    continue;
                }

                // Each remaining parameter is stored as its name and ParameterData. The
                // null-forgiving operator lets a null value through unchanged.
                listActivities.Add(new(parameter.ParameterName, parameter.ParameterData!));
            }

            // The payload and the BaseActivity are built from separate lists, and the payload is
            // attached only after GetBaseActivity returns.
            string json = ActivitySerializer.ActivityParametersToJsonFormat(listActivities);
            BaseActivity baseActivity = ActivitySerializer.GetBaseActivity(listBase);
            // Debug and VisualParameters are assigned from this instance as objects, so they
            // travel alongside the JSON rather than inside it.
            baseActivity.DebugParameters = Debug;
            baseActivity.VisualParameters = VisualParameters;
            baseActivity.ActivityParameters = json;
            return baseActivity;
        }

        /// <summary>
        /// Load values from a JSON object to a ValidateFile custom event. It's use for edit custom events.
        /// </summary>
        /// <param name="parameters"></param>
        private void LoadValuesFromJson(ValidateFileParameters parameters)
        {
            // The keys must match entries already in EventParameters. FileName is kept as its own
            // parameter here, unlike WriteToFileIde, which joins it into Path.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
        }


        /// <summary>
        /// Metadata for this event: the identifier ValidateFile, the label Validate file, an inline
        /// base64 SVG data URI, BasicPackage and Event.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ValidateFile", "Validate file", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGREZEO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8ZyBpZD0iY2hlY2tfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0xLjUgLTYpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTkyXzFfIiBjbGFzcz0ic3QzIiBkPSJNMzcuMyw1MC4ybDEuNS0xLjVsMywyLjlsNS4yLTUuMmwxLjUsMS41bC02LjYsNi42TDM3LjMsNTAuMnoiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = ["Files"];
        public IEnumerable<string> _Tags { get; set; } = ["files", "folders", "file", "folder", "validate", "validation", "validatefiles", "validatefolders"];

    }
}
