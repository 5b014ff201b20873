/*
 * Acts as the editor-side model of a rename-folder event, following the same pattern as the other
 * folder events here. It holds the catalog metadata, builds default parameters from
 * RenameFolderIdeParameters, and restores a saved activity. Restoring parses the stored JSON into
 * RenameFolderParameters, lets the base loader run, and then overwrites the named EventParameters
 * entries with the parsed values.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Folders.CopyFolder;
using FilesEvents.Folders.RenameFolder;
using Parser;
using System.Collections.Generic;
using static System.Collections.Specialized.BitVector32;

namespace FilesEventsIde.Folders.RenameFolderIde
{
    public class RenameFolderIde : ParentEventIde
    {
        /// <summary>
        /// Metadata, given positionally: the identifier "RenameFolder", the display text "Rename
        /// folder", an inline SVG data URI icon, the package "BasicPackage" and the kind "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("RenameFolder", "Rename folder", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMyOTQyNTc7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTEuNSw1MS45SDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43bDAtNDguNGMwLTAuNCwwLjMtMC43LDAuNy0wLjdoMTYuOGMwLjIsMCwwLjQsMC4xLDAuNSwwLjJsNi42LDcuMw0KCQkJaDI1LjljMC40LDAsMC43LDAuMywwLjcsMC43djQwLjlDNTIuMiw1MS42LDUxLjgsNTEuOSw1MS41LDUxLjl6IE0yLjMsNTAuNWg0OC41VjExSDI1LjJjLTAuMiwwLTAuNC0wLjEtMC41LTAuMmwtNi42LTcuM0gyLjMNCgkJCUwyLjMsNTAuNXoiLz4NCgk8L2c+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUwLjcsMTcuMUgxLjZjLTAuNCwwLTAuNy0wLjMtMC43LTAuN2MwLTAuNCwwLjMtMC43LDAuNy0wLjdoNDkuMWMwLjQsMCwwLjcsMC4zLDAuNywwLjcNCgkJQzUxLjQsMTYuOCw1MS4xLDE3LjEsNTAuNywxNy4xeiIvPg0KPC9nPg0KPGcgaWQ9ImJ4LXJlbmFtZSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTQuMDEgLTQpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTY3IiBjbGFzcz0ic3QxIiBkPSJNNDAuOCwyOC42aC0xLjR2Mi44aDEuNHYxMS4zaC0xLjR2Mi44aDEuNGMxLjUsMCwyLjgtMS4yLDIuOC0yLjhWMzEuNA0KCQlDNDMuNiwyOS44LDQyLjIsMjguNiw0MC44LDI4LjZ6IE0yMC44LDM0LjJoMTIuOXY1LjdIMjAuOFYzNC4yeiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjgiIGNsYXNzPSJzdDEiIGQ9Ik0zNi41LDI2LjRoNC4zdi0ySDI5LjV2Mmg0LjN2Mi4zSDE4Yy0xLjUsMC0yLjgsMS4yLTIuOCwyLjh2MTEuM2MwLDEuNSwxLjIsMi44LDIuOCwyLjgNCgkJaDE1LjZ2MmgtNC4zdjIuNWgxMS4zdi0yLjVoLTQuM3YtMiBNMTgsNDIuN1YzMS4yaDE1LjZ2MTEuM0wxOCw0Mi43TDE4LDQyLjd6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==", "BasicPackage", "Event");
        public IEnumerable<string>? _Collections { get; set; } = new List<string>() { "Folders" };
        /// <summary>
        /// Keyword tags, all lowercase, that cover both file and folder renaming terms.
        /// </summary>
        public IEnumerable<string>? _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "rename", "renamefile", "renamefolder" };
        /// <summary>
        /// The JSON is parsed first, the base loader runs in between, and the typed values are
        /// applied last. Values set here therefore take effect after any the base loader wrote.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            
            RenameFolderParameters inputI = JsonActivityParser.MapJsonToClass<RenameFolderParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables,activities);
            LoadValuesFromJson(inputI);
        }
        /// <summary>
        /// Order matters here: base defaults, then flow parameters with both flags true, then the
        /// three rename templates and their groups. This ordering means the keys used in
        /// LoadValuesFromJson exist after a default load.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(RenameFolderIdeParameters.Parameters(this));
            ParameterGroups.AddRange(RenameFolderIdeParameters.Groups());
        }

       
        /// <summary>
        /// Copies both branch targets plus Path, FolderName and NewFolderName by exact parameter
        /// name. These names match the nameof-based template names in RenameFolderIdeParameters.
        /// </summary>
        private void LoadValuesFromJson(RenameFolderParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FolderName"].UpdateValue(parameters.FolderName);
            EventParameters["NewFolderName"].UpdateValue(parameters.NewFolderName);


        }
    }
}
