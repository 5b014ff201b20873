/*
 * Describes the compress-files event for the editor: its fixed metadata, its default editable
 * parameters, and how saved settings are loaded back. LoadActivityParametersDefault builds the
 * parameter set from CompressFilesIdeParameters. LoadActivityParametersFromJson maps the stored
 * JSON onto CompressFilesParameters and copies each field into the matching entry of
 * EventParameters. That copy works by name lookup, so the entries created by the default setup
 * have to be present first.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

using DataModels;
using DataModels.E_VMs;
using DataModels.Parameters;

using EventAuxiliaries;

using FilesEvents.Files.CompressFiles;

using Parser;

using System.Collections.Generic;

namespace FilesEventsIde.Files.CompressFilesIde
{
    public class CompressFilesIde : ParentEventIde
    {
        /// <summary>
        /// Identity of the event as passed to InternalEventParameters: the key "CompressFiles", a
        /// display label, an icon given inline as a base64 SVG data URI, and the strings
        /// "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; }
        = new(
            "CompressFiles",
            "Compress files",
            @"data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8ZyBpZD0iY29tcHJlc3MtbGVmdCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTYuNzQgLTcuMDgpIj4NCgk8ZyBpZD0iR3J1cG9fMjU1Ij4NCgkJPGcgaWQ9IkdydXBvXzI1NCI+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTgxIiBjbGFzcz0ic3QzIiBkPSJNNDUuNCw0OS44aC0yLjFWNTFoNC4xdi00LjFoLTEuMlY0OWwtMy42LTMuNkw0MS44LDQ2TDQ1LjQsNDkuOEw0NS40LDQ5Ljh6Ii8+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTgyIiBjbGFzcz0ic3QzIiBkPSJNNTIuMSw1Mi43di0xLjJINDh2NC4xaDEuMnYtMi4xbDMuNiwzLjZsMC45LTAuOWwtMy42LTMuNkg1Mi4xTDUyLjEsNTIuN3oiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event");

        /// <summary>
        /// Places the event in the single collection "Files". The tag list below repeats file and
        /// folder words and adds compress terms.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>()
        {
            "Files"
        };

        public IEnumerable<string> _Tags { get; set; } = new List<string>()
        {
            "files", "folders", "file", "folder", "compress", "compression"
        };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The base loads its shared state first. Only after it returns is the activity's own
            // JSON mapped to the typed parameter class.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            CompressFilesParameters parameters = JsonActivityParser.MapJsonToClass<CompressFilesParameters>(activity.ActivityParameters);

            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Whatever dualOut is given, the base is called with false and the flow setup with (true,
        /// false). The event-specific templates and their display group are then appended, so their
        /// names come after the inherited ones.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(CompressFilesIdeParameters.Parameters(this));
            ParameterGroups.AddRange(CompressFilesIdeParameters.Groups());
        }

        private void LoadValuesFromJson(CompressFilesParameters parameters)
        {
            // Each line looks an entry up by name, so the names must match those from
            // CompressFilesIdeParameters.Parameters. IdNextActivityTrue is not among those
            // templates, so it has to exist from the inherited flow setup. Values go across as
            // stored, with no conversion here.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["ZipName"].UpdateValue(parameters.ZipName);
            EventParameters["DestinationFolder"].UpdateValue(parameters.DestinationFolder);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileNames"].UpdateValue(parameters.FileNames);
            EventParameters["CompressFormat"].UpdateValue(parameters.CompressFormat);
        }
    }
}
