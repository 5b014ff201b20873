/*
 * Acts as the editor-side model of a move-folder event: it carries the event's catalog metadata
 * and builds or restores the editable parameter list for one activity.
 * LoadActivityParametersDefault fills EventParameters and ParameterGroups from the base class and
 * from MoveFolderIdeParameters. LoadActivityParametersFromJson rebuilds a saved activity: it
 * parses the stored JSON into MoveFolderParameters, runs the base loader, and then copies the
 * typed values into EventParameters by name. That last step looks entries up by key, so the named
 * parameters must already be present in EventParameters when it runs.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Folders.CopyFolder;
using FilesEvents.Folders.MoveFolder;
using FilesEvents.Folders.RenameFolder;
using Parser;
using System.Collections.Generic;
using static System.Collections.Specialized.BitVector32;

namespace FilesEventsIde.Folders.MoveFolderIde
{
    public class MoveFolderIde : ParentEventIde
    {
        /// <summary>
        /// Catalog metadata, passed positionally: the identifier "MoveFolder", the display text
        /// "Move folder", an icon given as an inline SVG data URI, the package name "BasicPackage"
        /// and the kind "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("MoveFolder", "Move folder", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNTt9DQo8L3N0eWxlPg0KPGc+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik01MS41LDUxLjlIMS42Yy0wLjQsMC0wLjctMC4zLTAuNy0wLjdsMC00OC40YzAtMC40LDAuMy0wLjcsMC43LTAuN2gxNi44YzAuMiwwLDAuNCwwLjEsMC41LDAuMmw2LjYsNy4zDQoJCQloMjUuOWMwLjQsMCwwLjcsMC4zLDAuNywwLjd2NDAuOUM1Mi4yLDUxLjYsNTEuOCw1MS45LDUxLjUsNTEuOXogTTIuMyw1MC41aDQ4LjVWMTFIMjUuMmMtMC4yLDAtMC40LTAuMS0wLjUtMC4ybC02LjYtNy4zSDIuMw0KCQkJTDIuMyw1MC41eiIvPg0KCTwvZz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTAuNywxNy4xSDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43YzAtMC40LDAuMy0wLjcsMC43LTAuN2g0OS4xYzAuNCwwLDAuNywwLjMsMC43LDAuNw0KCQlDNTEuNCwxNi44LDUxLjEsMTcuMSw1MC43LDE3LjF6Ii8+DQoJPGcgaWQ9ImFycm93cy1tb3ZlIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgxNC42OSAtMC4zODcpIj4NCgkJPGcgaWQ9IkdydXBvXzI4NCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTAuMDAzIC0wLjAwMykiPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMjAzMyIgY2xhc3M9InN0MSIgZD0iTTExLjIsMjAuNWMwLjItMC4yLDAuOC0wLjIsMS4yLDBsMCwwbDMuNSwzLjVjMC4yLDAuMiwwLjIsMC44LDAsMS4yDQoJCQkJYy0wLjIsMC4yLTAuOCwwLjItMS4yLDBsLTIuMS0yLjF2Ni42YzAsMC42LTAuMiwwLjgtMC44LDAuOGMtMC4yLDAuMi0wLjgtMC4yLTAuOC0wLjZsMCwwdi02LjhsLTEuOSwyLjFjLTAuMiwwLjItMC44LDAuMi0xLjIsMA0KCQkJCUM3LjMsMjUsNy4zLDI0LjQsNy43LDI0bDAsMEwxMS4yLDIwLjV6IE0xMS44LDM3LjhjMC42LDAsMC44LDAuMiwwLjgsMC44bDAsMHY2LjZsMi4xLTIuMWMwLjItMC4yLDAuOC0wLjIsMS4yLDANCgkJCQljMC4yLDAuMiwwLjIsMC44LDAsMS4ybC0zLjUsMy41Yy0wLjIsMC4yLTAuOCwwLjItMS4yLDBsMCwwbC0zLjUtMy41Yy0wLjItMC4yLTAuMi0wLjgsMC0xLjJjMC4yLTAuMiwwLjgtMC4yLDEuMiwwbDIuMSwyLjENCgkJCQl2LTYuNkMxMSwzOC4yLDExLjYsMzcuOCwxMS44LDM3LjhMMTEuOCwzNy44TDExLjgsMzcuOHogTS0yLDM0LjljLTAuMi0wLjItMC4yLTAuOCwwLTEuMmwwLDBsMy41LTMuNWMwLjItMC4yLDAuOC0wLjIsMS4yLDANCgkJCQljMC40LDAuMiwwLjIsMC44LDAsMS4ybC0yLjEsMi4xaDYuNmMwLjYsMCwwLjgsMC4yLDAuOCwwLjhzLTAuMiwwLjgtMC44LDAuOGwwLDBIMC43bDIuMSwyLjFDMywzNy4zLDMsMzgsMi44LDM4LjQNCgkJCQlzLTAuOCwwLjItMS4yLDBMLTIsMzQuOXogTTE1LjUsMzQuM2MwLTAuNiwwLjItMC44LDAuOC0wLjhoNi42bC0yLjEtMi4xYy0wLjItMC4yLTAuMi0wLjgsMC0xLjJzMC44LTAuMiwxLjIsMGwzLjUsMy41DQoJCQkJYzAuMiwwLjIsMC4yLDAuOCwwLDEuMmwwLDBsLTMuNSwzLjVjLTAuMiwwLjItMC44LDAuMi0xLjIsMGMtMC40LTAuMi0wLjItMC44LDAtMS4ybDIuMS0yLjFoLTYuNkMxNS43LDM1LjEsMTUuNSwzNC45LDE1LjUsMzQuMw0KCQkJCUwxNS41LDM0LjN6Ii8+DQoJCTwvZz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==", "BasicPackage", "Event");
        /// <summary>
        /// The event is listed under the single collection "Folders". It carries lowercase keyword
        /// tags that mix file and folder terms.
        /// </summary>
        public IEnumerable<string>? _Collections { get; set; } = new List<string>() { "Folders" };
        public IEnumerable<string>? _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "move", "movefile", "movefolder" };
        /// <summary>
        /// The activity's parameter JSON is parsed before the base loader runs, but it is applied
        /// only afterwards. As a result, the five values written by LoadValuesFromJson are set
        /// after anything the base method sets for the same names.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            
            MoveFolderParameters inputI = JsonActivityParser.MapJsonToClass<MoveFolderParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables,activities);
            LoadValuesFromJson(inputI);
        }
        /// <summary>
        /// Builds the parameter list in a fixed order: base defaults first, then the flow
        /// parameters, then the move-specific templates and groups appended at the end. The two
        /// base calls always receive true, whatever value is passed in for dualOut.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            // MoveFolderIdeParameters receives this instance as the owning event for its
            // templates. Its groups are added alongside any groups the base calls have already
            // created.
            EventParameters.AddRange(MoveFolderIdeParameters.Parameters(this));
            ParameterGroups.AddRange(MoveFolderIdeParameters.Groups());
        }

       
        /// <summary>
        /// Writes each field of the parsed object into the EventParameters entry with the same
        /// name. Each name has to match an entry exactly, or the indexer lookup has nothing to
        /// update.
        /// </summary>
        private void LoadValuesFromJson(MoveFolderParameters parameters)
        {
            // The true and false next-activity ids are the two outgoing branches requested by
            // LoadActivityFlowParametersDefault(true, true). The three folder fields follow them:
            // Path, FolderName and DestinationFolder.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FolderName"].UpdateValue(parameters.FolderName);
            EventParameters["DestinationFolder"].UpdateValue(parameters.DestinationFolder);


        }
    }
}
