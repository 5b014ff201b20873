/*
 * Describes the Delete Folder event for the IDE, with fixed metadata (an internal name, a label,
 * an embedded icon, a package and a kind) and the catalogue collections and search tags it is
 * listed under. For a new event, LoadActivityParametersDefault builds the editable parameters and
 * their groups. For a saved event, LoadActivityParametersFromJson maps the stored JSON to
 * DeleteFolderParameters, runs the base load, and then copies Path, FolderName and
 * IdNextActivityTrue into the parameters of the same names. The event has a single continuation,
 * so no false branch is restored.
 */
using CompoundDataModels.Activities;
using CompoundDataModels.Attributes;
using CompoundDataModels.Events;
using CompoundDataModels.Interfaces;
using DataModels;

using FilesEvents.Folders.DeleteFolder;
using Parser;




namespace FilesEventsIde.Folders.DeleteFolderIde;

public class DeleteFolderIde: EventAuxiliaries.ParentEventIde
{
    /// <summary>
    /// Event identity passed to InternalEventParameters: the internal name DeleteFolder, the label
    /// shown in the IDE, the icon as a base64 SVG data URI, and the package and kind strings.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new InternalEventParameters("DeleteFolder", "Delete Folder",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTEuNSw1MS45SDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43bDAtNDguNGMwLTAuNCwwLjMtMC43LDAuNy0wLjdoMTYuOGMwLjIsMCwwLjQsMC4xLDAuNSwwLjJsNi42LDcuMw0KCQkJaDI1LjljMC40LDAsMC43LDAuMywwLjcsMC43djQwLjlDNTIuMiw1MS42LDUxLjgsNTEuOSw1MS41LDUxLjl6IE0yLjMsNTAuNWg0OC41VjExSDI1LjJjLTAuMiwwLTAuNC0wLjEtMC41LTAuMmwtNi42LTcuM0gyLjMNCgkJCUwyLjMsNTAuNXoiLz4NCgk8L2c+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUwLjcsMTcuMUgxLjZjLTAuNCwwLTAuNy0wLjMtMC43LTAuN2MwLTAuNCwwLjMtMC43LDAuNy0wLjdoNDkuMWMwLjQsMCwwLjcsMC4zLDAuNywwLjcNCgkJQzUxLjQsMTYuOCw1MS4xLDE3LjEsNTAuNywxNy4xeiIvPg0KPC9nPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE2NjEiIGNsYXNzPSJzdDEiIGQ9Ik0xNy41LDIyLjljMS4zLDEuMywxLjMsMi45LDAsMy45bDAsMGwtNiw2bDYuOCw2LjhjMS4zLDEuMywwLjgsMy4xLTAuNSw0LjQNCgkJYy0xLjMsMS4zLTIuOSwxLjMtMy45LDBsLTYuMy02LjNsLTUuNSw1LjVjLTEuMywxLjMtMy4xLDEuMy00LjQsMC41Yy0xLjMtMS4zLTEuMy0zLjEtMC41LTQuNGMwLDAsMCwwLDAuNS0wLjVsNS41LTUuNWwtNS41LTUuNQ0KCQljLTEuMy0xLjMtMC44LTMuMSwwLjUtNC40czIuOS0xLjMsMy45LDBsNS41LDUuNWw1LjUtNS41QzE0LjksMjEuOCwxNi41LDIxLjgsMTcuNSwyMi45TDE3LjUsMjIuOXoiLz4NCjwvZz4NCjwvc3ZnPg0K",
        "BasicPackage", "Event");

    /// <summary>
    /// Collections place the event in the catalogue, and tags are the lowercase terms it can be
    /// found by when searching.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Folders" };
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "delete", "deletefiles", "deletefolders" };
    public override void LoadActivityParametersFromJson(BaseActivity activity , List<Variable> variables, List<IEventIde> activities)
    {
        var parameters = JsonActivityParser.MapJsonToClass<DeleteFolderParameters>(activity.ActivityParameters);

        // Stored values are copied only after the base load, because LoadValuesFromJson looks up
        // EventParameters by name and needs those entries to exist.
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);
    }

 

    /// <summary>
    /// Builds the default parameters for the event from IDE
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The base receives false and the flow defaults (true, false), giving one outgoing flow.
        // GetFoldersIde and LocateFolderIde pass (true, true) and also restore
        // IdNextActivityFalse.
        base.LoadActivityParametersDefault(false);
        base.LoadActivityFlowParametersDefault(true, false);


        // These event-specific parameters are appended after the base defaults. The groups added
        // next refer to them by name.
        EventParameters.AddRange(DeleteFolderIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DeleteFolderIdeParameters.Groups());
    }


    private void LoadValuesFromJson(DeleteFolderParameters parameters)
    {


        // Each key must match a name created in LoadActivityParametersDefault. UpdateValue writes
        // the value read from the stored JSON.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["Path"].UpdateValue(parameters.Path);
        EventParameters["FolderName"].UpdateValue(parameters.FolderName);

    }



}
