/*
 * Describes the Get Folders event for the IDE, with its fixed metadata and the collections and
 * tags used to list and search for it. LoadActivityParametersDefault sets up two outgoing flows
 * plus the Path and VariableName inputs from GetFoldersIdeParameters.
 * LoadActivityParametersFromJson maps the saved JSON to GetFoldersParameters, runs the base load,
 * and then restores both next-activity ids and the two inputs by parameter name.
 */
using CompoundDataModels.Activities;
using CompoundDataModels.Attributes;
using CompoundDataModels.Events;
using CompoundDataModels.Interfaces;
using DataModels;

using FilesEvents.Folders.GetFolders;
using Parser;




namespace FilesEventsIde.Folders.GetFoldersIde;

public class GetFoldersIde: EventAuxiliaries.ParentEventIde
{
    /// <summary>
    /// Identity of the event: the internal name GetFolders, the IDE label, a base64 SVG data URI
    /// used as the icon, and the package and kind strings.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new InternalEventParameters("GetFolders", "Get folders",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMyOTQyNTc7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMjk0MjU3O3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTEuNSw1MS45SDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43bDAtNDguNGMwLTAuNCwwLjMtMC43LDAuNy0wLjdoMTYuOGMwLjIsMCwwLjQsMC4xLDAuNSwwLjJsNi42LDcuMw0KCQkJaDI1LjljMC40LDAsMC43LDAuMywwLjcsMC43djQwLjlDNTIuMiw1MS42LDUxLjgsNTEuOSw1MS41LDUxLjl6IE0yLjMsNTAuNWg0OC41VjExSDI1LjJjLTAuMiwwLTAuNC0wLjEtMC41LTAuMmwtNi42LTcuM0gyLjMNCgkJCUwyLjMsNTAuNXoiLz4NCgk8L2c+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUwLjcsMTcuMUgxLjZjLTAuNCwwLTAuNy0wLjMtMC43LTAuN2MwLTAuNCwwLjMtMC43LDAuNy0wLjdoNDkuMWMwLjQsMCwwLjcsMC4zLDAuNywwLjcNCgkJQzUxLjQsMTYuOCw1MS4xLDE3LjEsNTAuNywxNy4xeiIvPg0KPC9nPg0KPGc+DQoJPGc+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NTkiIGNsYXNzPSJzdDEiIGQ9Ik0zNy45LDIzLjdoLTEuOVYyOGgxLjlWMjMuN3oiLz4NCgkJPGc+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTU5XzFfIiBjbGFzcz0ic3QxIiBkPSJNMzIuMywyNi43djEuOWg1LjV2LTEuOUgzMi4zeiIvPg0KCQk8L2c+DQoJPC9nPg0KCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0zOC4zLDM2LjNjLTEsNS43LTYsMTAtMTIsMTBjLTYuOCwwLTEyLjItNS40LTEyLjItMTIuMlMxOS41LDIyLDI2LjIsMjJjNC42LDAsOC41LDIuNSwxMC42LDYuMSIvPg0KPC9nPg0KPC9zdmc+DQo=",
        "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Folders" };
    /// <summary>
    /// Search tags are lowercase, so a search for getfolders or folder matches this event.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "get", "getfile", "getfolders" };
    public override void LoadActivityParametersFromJson(BaseActivity activity , List<Variable> variables, List<IEventIde> activities)
    {
        var parameters = JsonActivityParser.MapJsonToClass<GetFoldersParameters>(activity.ActivityParameters);

        // The base load runs before LoadValuesFromJson, because the named EventParameters lookups
        // in that method require the entries to be present.
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);
    }

 

    /// <summary>
    /// Builds the default parameters for the event from IDE
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The base receives true and the flow defaults (true, true), giving two continuations.
        // This is why both IdNextActivityTrue and IdNextActivityFalse are restored from JSON.
        base.LoadActivityParametersDefault(true);
        base.LoadActivityFlowParametersDefault(true, true);


        // Parameter templates and group definitions come from GetFoldersIdeParameters, and their
        // names are the keys used in LoadValuesFromJson.
        EventParameters.AddRange(GetFoldersIdeParameters.Parameters(this));

        ParameterGroups.AddRange(GetFoldersIdeParameters.Groups());
    }


    private void LoadValuesFromJson(GetFoldersParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);

        // Path and VariableName are written by assigning ParameterData directly, while the
        // next-activity ids go through UpdateValue.
        EventParameters["Path"].ParameterData = parameters.Path;
        EventParameters["VariableName"].ParameterData = parameters.VariableName;

    }



}
