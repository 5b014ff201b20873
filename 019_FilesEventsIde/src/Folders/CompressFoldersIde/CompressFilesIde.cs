/*
 * Builds the editor-side model of the folder-compression event: the metadata and search tags for
 * the event, plus two ways to fill its parameter collections. LoadActivityParametersDefault
 * creates the base parameters and then appends the compression templates and groups.
 * LoadActivityParametersFromJson instead reads a saved activity and writes its stored values into
 * those same named entries. The JSON path therefore depends on the default path having already
 * created every key it writes to.
 */
using System.Collections.Generic;
using FilesEvents.Folders.CompressFolders;
using EventAuxiliaries;
using DataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels.Parameters;
using Parser;

namespace FilesEventsIde.Folders.CompressFoldersIde
{
    public class CompressFilesIde : ParentEventIde
    {
        /// <summary>
        /// The event identifier "CompressFolders" and its display name come first, then an inline
        /// image given as a base64 SVG data URI, then the strings "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("CompressFolders", "Compress folders", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTEuNSw1MS45SDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43bDAtNDguNGMwLTAuNCwwLjMtMC43LDAuNy0wLjdoMTYuOGMwLjIsMCwwLjQsMC4xLDAuNSwwLjJsNi42LDcuMw0KCQkJaDI1LjljMC40LDAsMC43LDAuMywwLjcsMC43djQwLjlDNTIuMiw1MS42LDUxLjgsNTEuOSw1MS41LDUxLjl6IE0yLjMsNTAuNWg0OC41VjExSDI1LjJjLTAuMiwwLTAuNC0wLjEtMC41LTAuMmwtNi42LTcuM0gyLjMNCgkJCUwyLjMsNTAuNXoiLz4NCgk8L2c+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUwLjcsMTcuMUgxLjZjLTAuNCwwLTAuNy0wLjMtMC43LTAuN2MwLTAuNCwwLjMtMC43LDAuNy0wLjdoNDkuMWMwLjQsMCwwLjcsMC4zLDAuNywwLjcNCgkJQzUxLjQsMTYuOCw1MS4xLDE3LjEsNTAuNywxNy4xeiIvPg0KPC9nPg0KPGcgaWQ9ImNvbXByZXNzLWxlZnQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC02Ljc0IC03LjA4KSI+DQoJPGcgaWQ9IkdydXBvXzI1NSI+DQoJCTxnIGlkPSJHcnVwb18yNTQiPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMTk4MSIgY2xhc3M9InN0MSIgZD0iTTI3LjUsMzcuOGgtNC44djIuOGg5LjR2LTkuNGgtMi44VjM2bC04LjMtOC4zbC0xLjgsMS40TDI3LjUsMzcuOEwyNy41LDM3Ljh6Ii8+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTgyIiBjbGFzcz0ic3QxIiBkPSJNNDIuOSw0NC41di0yLjhoLTkuNHY5LjRoMi44di00LjhsOC4zLDguM2wyLjEtMi4xbC04LjMtOC4zaDQuNlY0NC41eiIvPg0KCQk8L2c+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=", "BasicPackage", "Event");
        /// <summary>
        /// The collection and tags are plain mutable lists, so a caller can replace them through
        /// the public setters.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Folders" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "compress", "compression" };

        /// <summary>
        /// The base call runs first so the shared activity state is restored before the
        /// compression-specific values are applied on top of it.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // The stored ActivityParameters are mapped onto the runtime CompressFoldersParameters
            // type, so property names in the saved JSON must match that class.
            var json = JsonActivityParser.MapJsonToClass<CompressFoldersParameters> (activity.ActivityParameters);
            LoadValuesFromJson(json);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not used here: the base is always called with false, and
            // then the flow parameters are added.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();

            // The event-specific templates and groups are appended after the base entries, so both
            // sets share one collection.
            EventParameters.AddRange(CompressFoldersIdeParameters.Parameters(this));
            ParameterGroups.AddRange(CompressFoldersIdeParameters.Groups());
        }

        /// <summary>
        /// Each indexer lookup throws or fails if LoadActivityParametersDefault has not already
        /// created an entry with that exact name; "IdNextActivityTrue" is expected to come from the
        /// base flow defaults.
        /// </summary>
        private void LoadValuesFromJson(CompressFoldersParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["ZipName"].UpdateValue(parameters.ZipName);
            EventParameters["DestinationFolder"].UpdateValue(parameters.DestinationFolder);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FolderNames"].UpdateValue(parameters.FolderNames);
            EventParameters["CompressFormat"].UpdateValue(parameters.CompressFormat);
        }
    }
}
