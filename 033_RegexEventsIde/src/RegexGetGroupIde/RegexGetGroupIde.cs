/*
 * Describes the "Get group" regex event for the IDE: its identifier, display label, embedded icon
 * and the two further descriptor strings, plus the collection and search tags it is listed under.
 * Its parameters come from one of two paths. The default path sets up the base and flow
 * parameters, then appends this event's own parameters and groups from RegexGetGroupIdeParameters.
 * The saved-activity path runs base loading first, maps the activity's JSON to
 * RegexGetGroupParameters and copies the values onto the EventParameters entries with matching
 * names.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;

namespace RegexEventsIde.RegexGetGroupIde;

using Parser;
using EventAuxiliaries;
using RegexEvents.RegexGetGroup;

public class RegexGetGroupIde : ParentEventIde
{
    /// <summary>
    /// The first two strings are the event identifier and its bracketed label, and the third is an
    /// SVG image carried as a base64 data URI, followed by "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("RegexGetGroup", "[Regex] Get group", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAxOCAxOCIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMTggMTg7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xNS4yLDE5LjkiLz4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNi42LDQuN2wxLjEsMS41TDcuMiw2LjZMNi4yLDVsLTEsMS42TDQuOCw2LjJsMS4xLTEuNUw0LjIsNC4zbDAuMi0wLjZsMS42LDAuNkw1LjksMi41aDAuN0w2LjYsNC4zbDEuNi0wLjYNCgkJCWwwLjIsMC42TDYuNiw0Ljd6Ii8+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMy41LDkuM0MzLjMsOS4zLDMuMiw5LjIsMyw5LjFTMi44LDguOCwyLjgsOC42UzIuOSw4LjIsMyw4LjFzMC4zLTAuMiwwLjUtMC4yYzAuMSwwLDAuMiwwLDAuMywwLjENCgkJCUMzLjksOCw0LDguMSw0LDguMWMwLDAuMSwwLjEsMC4yLDAuMSwwLjNzMC4xLDAuMiwwLjEsMC4zczAsMC4yLTAuMSwwLjNDNCw5LjEsNCw5LjIsNCw5LjJDMy45LDkuMywzLjksOS4zLDMuOCw5LjMNCgkJCVMzLjYsOS4zLDMuNSw5LjN6Ii8+DQoJPC9nPg0KPC9nPg0KPGc+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik03LjYsMTBsLTEtMS42bDAuNS0wLjRMOCw5LjhsMS4xLTEuNWwwLjUsMC40bC0xLjIsMS40bDEuNiwwLjVsLTAuMywwLjZsLTEuNS0wLjdsLTAuMSwxLjhsLTAuNy0wLjFsMC4zLTEuOA0KCQkJTDYsMTAuOWwtMC4xLTAuNkw3LjYsMTB6Ii8+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMTEuMSw1LjdjMC4yLDAsMC4zLDAuMSwwLjUsMC4yYzAuMiwwLjEsMC4yLDAuMywwLjIsMC41YzAsMC4yLTAuMSwwLjQtMC4yLDAuNWMtMC4xLDAuMS0wLjMsMC4yLTAuNSwwLjINCgkJCWMtMC4xLDAtMC4yLDAtMC4zLTAuMWMtMC4xLDAtMC4yLTAuMS0wLjItMC4xYzAtMC4xLTAuMS0wLjItMC4xLTAuM2MwLTAuMS0wLjEtMC4yLTAuMS0wLjNjMC0wLjEsMC0wLjIsMC4xLTAuMw0KCQkJYzAuMS0wLjEsMC4xLTAuMiwwLjEtMC4yYzAuMS0wLjEsMC4xLTAuMSwwLjItMC4xQzEwLjksNS43LDExLDUuNywxMS4xLDUuN3oiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0ic2VhcmNoIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMi45NDYgLTIuOTQ2KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ3MCIgY2xhc3M9InN0MiIgZD0iTTIwLDE5LjFsLTQuNS00LjVjMi4zLTIuOCwyLTctMC44LTkuM3MtNy0yLTkuMywwLjhzLTIsNywwLjgsOS4zYzIuNCwyLDYsMiw4LjQsMGw0LjUsNC41DQoJCUwyMCwxOS4xeiIvPg0KPC9nPg0KPC9zdmc+DQo=",
        "BasicPackage", "Event");

    /// <summary>
    /// Places this event in the same "Regex" collection as the match event.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Regex" };

    /// <summary>
    /// Lowercase keywords for finding the event, including the joined form "regularexpression".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "getgroup", "regular", "expression", "regularexpression", "regular" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // ActivityParameters is mapped into RegexGetGroupParameters, the parameter type from
        // RegexEvents.RegexGetGroup, so the fields read below match that type's properties.
        var p = JsonActivityParser.MapJsonToClass<RegexGetGroupParameters>(activity.ActivityParameters);

        LoadValuesFromJson(p);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // dualOut is not forwarded here: the base always receives false and the flow parameters
        // get (true, false), whereas the match event passes true in both places.
        base.LoadActivityParametersDefault(false);

        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(RegexGetGroupIdeParameters.Parameters(this));
        ParameterGroups.AddRange(RegexGetGroupIdeParameters.Groups());
    }

    /// <summary>
    /// Copies five saved values onto their entries: the true-branch next-activity id, the input
    /// variable, the group, the match number and the output variable. No false-branch id is read,
    /// unlike in the match event.
    /// </summary>
    private void LoadValuesFromJson(RegexGetGroupParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["RegexInputVariable"].UpdateValue(parameters.RegexInputVariable);
        EventParameters["Group"].UpdateValue(parameters.Group);
        EventParameters["MatchNumber"].UpdateValue(parameters.MatchNumber);
        EventParameters["OutputVariable"].UpdateValue(parameters.OutputVariable);
    }
}
