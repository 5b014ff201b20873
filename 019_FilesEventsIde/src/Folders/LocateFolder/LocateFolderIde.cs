/*
 * Describes the Locate Folder event for the IDE, with its fixed metadata and the collections and
 * tags for finding it. LoadActivityParametersDefault builds two outgoing flows and the
 * InitialFolder, FolderName and VariableName parameters from LocateFolderIdeParameters.
 * LoadActivityParametersFromJson maps stored JSON to LocateFolderParameters, runs the base load,
 * and then restores all five named values, including both next-activity ids.
 */
using CompoundDataModels.Activities;
using CompoundDataModels.Attributes;
using CompoundDataModels.Events;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

using FilesEvents.Folders.LocateFolder;
using Parser;




namespace FilesEventsIde.Folders.LocateFolder;

public class LocateFolderIde: EventAuxiliaries.ParentEventIde
{
    /// <summary>
    /// Identity of the event: the internal name LocateFolder, the IDE label, a base64 SVG icon data
    /// URI, and the package and kind strings.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new InternalEventParameters("LocateFolder", "Locate folder",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGc+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik01MS41LDUxLjlIMS42Yy0wLjQsMC0wLjctMC4zLTAuNy0wLjdsMC00OC40YzAtMC40LDAuMy0wLjcsMC43LTAuN2gxNi44YzAuMiwwLDAuNCwwLjEsMC41LDAuMmw2LjYsNy4zDQoJCQloMjUuOWMwLjQsMCwwLjcsMC4zLDAuNywwLjd2NDAuOUM1Mi4yLDUxLjYsNTEuOCw1MS45LDUxLjUsNTEuOXogTTIuMyw1MC41aDQ4LjVWMTFIMjUuMmMtMC4yLDAtMC40LTAuMS0wLjUtMC4ybC02LjYtNy4zSDIuMw0KCQkJTDIuMyw1MC41eiIvPg0KCTwvZz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTAuNywxNy4xSDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43YzAtMC40LDAuMy0wLjcsMC43LTAuN2g0OS4xYzAuNCwwLDAuNywwLjMsMC43LDAuNw0KCQlDNTEuNCwxNi44LDUxLjEsMTcuMSw1MC43LDE3LjF6Ii8+DQo8L2c+DQo8ZyBpZD0ic2VhcmNoIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMi45NDYgLTIuOTQ2KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ3MCIgY2xhc3M9InN0MSIgZD0iTTM5LjgsNDYuNWwtNi02YzMtMy43LDIuNi05LjMtMS0xMi4zcy05LjItMi42LTEyLjMsMS4xcy0yLjYsOS4yLDEuMSwxMi4zDQoJCWMzLjIsMi42LDcuOSwyLjYsMTEsMGw2LDZMMzkuOCw0Ni41eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
        "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Folders" };
    /// <summary>
    /// Tags include locatefile and locatefiles, so searches for file location also surface this
    /// folder event.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "locate", "locatefile", "locatefiles" };
    public override void LoadActivityParametersFromJson(BaseActivity activity , List<Variable> variables, List<IEventIde> activities)
    {
        var parameters = JsonActivityParser.MapJsonToClass<LocateFolderParameters>(activity.ActivityParameters);

        // The order matters: the base load comes first so that the named entries exist before
        // LoadValuesFromJson indexes into EventParameters.
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);
    }

 

    /// <summary>
    /// Builds the default parameters for the event from IDE
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // With true and the flow defaults (true, true), the event has both a true and a false
        // continuation, and both are restored below.
        base.LoadActivityParametersDefault(true);
        base.LoadActivityFlowParametersDefault(true, true);


        EventParameters.AddRange(LocateFolderIdeParameters.Parameters(this));

        ParameterGroups.AddRange(LocateFolderIdeParameters.Groups());
    }


    private void LoadValuesFromJson(LocateFolderParameters parameters)
    {


        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        // The JSON value for FolderName goes into the FolderName parameter, and InitialFolder and
        // VariableName are restored the same way. Each key must match a template name in
        // LocateFolderIdeParameters.
        EventParameters["FolderName"].UpdateValue(parameters.FolderName);
        EventParameters["InitialFolder"].UpdateValue(parameters.InitialFolder);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);

    }



}
