/*
 * Defines the "Get files" event for the editor: its identity, icon, collection and tags, and how
 * its parameters are built and restored. LoadActivityParametersDefault fills EventParameters and
 * ParameterGroups from GetFilesIdeParameters. LoadActivityParametersFromJson parses the saved JSON
 * into GetFilesParameters, runs the base load, then writes the saved Path, VariableName and
 * next-activity id into the matching entries. The keys Path and VariableName tie this class to the
 * template names in GetFilesIdeParameters, and a rename on either side has to be made on both.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Parser;
using EventAuxiliaries;
using FilesEvents.Files.GetFiles;

namespace FilesEventsIde.Files.GetFilesIde
{
    public class GetFilesIde : ParentEventIde
    {
        /// <summary>
        /// Hides the base property because it is declared with new, so it is only seen through a
        /// GetFilesIde reference. The identifier comes from nameof(GetFiles), which yields
        /// "GetFiles", and the display name is "Get files". The icon is an inline base64 SVG data
        /// URI. The last two arguments match the ones used by the Download file event.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters( nameof(GetFiles), "Get files", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8ZyBpZD0ibWVyZ2V0aHJlZSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTAuMDIpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTkwIiBjbGFzcz0ic3QzIiBkPSJNNDIuMSw0Ny4zdjEuOWgwLjdjMCwwLjIsMCwwLjIsMCwwLjJsLTEuMywxLjljMCwwLDAsMC0wLjIsMGMwLDAsMCwwLTAuMiwwbC0xLjMtMS45di0wLjINCgkJaDAuN3YtMS45YzAtMC40LTAuMi0wLjYtMC42LTAuOWMtMC40LTAuNC0wLjctMC43LTEuMS0wLjljLTAuNC0wLjQtMC45LTAuNi0xLjMtMC45Yy0wLjQtMC4yLTAuNy0wLjYtMS4xLTAuOQ0KCQljLTAuMi0wLjItMC40LTAuNi0wLjYtMC45di0yLjZjMC0wLjIsMC0wLjQsMC4yLTAuNnMwLjQtMC4yLDAuNi0wLjJjMC4yLDAsMC40LDAsMC42LDAuMmMwLjIsMC4yLDAuMiwwLjQsMC4yLDAuNnYxLjkNCgkJYzAsMC4yLDAsMC40LDAuMiwwLjZjMC4yLDAuMiwwLjQsMC40LDAuNiwwLjZjMC4yLDAuMiwwLjYsMC40LDAuNywwLjZjMC4yLDAuMiwwLjYsMC40LDAuNywwLjZjMC40LDAuMiwwLjYsMC40LDAuNywwLjZ2LTQuNg0KCQljMC0wLjIsMC0wLjQsMC4yLTAuNmMwLjItMC4yLDAuNC0wLjIsMC42LTAuMmMwLjIsMCwwLjQsMCwwLjYsMC4yYzAuMiwwLjIsMC4yLDAuNCwwLjIsMC42djQuNmMwLjItMC4yLDAuNC0wLjQsMC43LTAuNg0KCQljMC40LTAuMiwwLjYtMC40LDAuNy0wLjZjMC4yLTAuMiwwLjYtMC40LDAuNy0wLjZjMC4yLTAuMiwwLjQtMC40LDAuNi0wLjZjMC4yLTAuMiwwLjItMC40LDAuMi0wLjZ2LTEuOWMwLTAuMiwwLTAuNCwwLjItMC42DQoJCXMwLjQtMC4yLDAuNi0wLjJjMC4yLDAsMC40LDAsMC42LDAuMmMwLjIsMC4yLDAuMiwwLjQsMC4yLDAuNnYyLjZjMCwwLjQtMC4yLDAuNy0wLjYsMC45Yy0wLjQsMC40LTAuNywwLjctMS4xLDAuOQ0KCQljLTAuNCwwLjQtMC45LDAuNi0xLjMsMC45Yy0wLjQsMC4yLTAuNywwLjYtMS4xLDAuOUM0Mi4zLDQ2LjYsNDIuMSw0Ni45LDQyLjEsNDcuM3oiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
        /// <summary>
        /// Shares the Files collection with the other file events.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> {"Files"};
        /// <summary>
        /// Search tags, including the joined forms getfile and getfiles.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "files", "folders", "file", "folder", "get","getfile","getfiles" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Mapping happens first, so a mapping exception stops the load before the base method
            // runs.
            var par = JsonActivityParser.MapJsonToClass<GetFilesParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Must follow the base load, because it indexes EventParameters by name.
            LoadValuesFromJson(par);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // False is always passed to the base, and the caller's dualOut is not forwarded.
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);
            // Adds the Path and VariableName templates that LoadValuesFromJson looks up later.
            EventParameters.AddRange(GetFilesIdeParameters.Parameters(this));
            ParameterGroups.AddRange(GetFilesIdeParameters.Groups());
        }

        
        /// <summary>
        /// IdNextActivityTrue goes through UpdateValue, as in the Download file event.
        /// </summary>
        private void LoadValuesFromJson(GetFilesParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            // Path and VariableName are assigned straight to ParameterData rather than through
            // UpdateValue, so anything UpdateValue does beyond storing the value is not done for
            // these two.
            EventParameters["Path"].ParameterData = parameters.Path;
            EventParameters["VariableName"].ParameterData = parameters.VariableName;
        }
    }
}
