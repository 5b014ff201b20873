/*
 * Defines the editor-side "Contains" list event: its identity, icon, collection and search tags,
 * and how its editable parameters are built and filled. LoadActivityParametersDefault first builds
 * the parameter templates and groups. LoadActivityParametersFromJson then parses a saved
 * activity's JSON into ContainsParameters, lets the base class load the shared part, and copies
 * the Contains-specific values into the matching named entries of EventParameters. Unlike the
 * Convert and Count events, this one stores two next-activity targets, one for true and one for
 * false.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using GlobalVariables;
using ListEvents.Contains;
using Parser;
using System.Diagnostics.CodeAnalysis;

namespace ListEventsIde.ContainsIde;

/// <summary>
/// The identity is held in public properties with initializers: internal name "ListContains",
/// display name "Contains", an icon given as a base64 data URI, and the package and kind strings.
/// </summary>
public class ContainsIde : ParentEventIde
{
    // Internal Parameters
    [SuppressMessage("ReSharper", "RedundantDefaultMemberInitializer")]
    public InternalEventParameters _InternalParameters { get; set; } = new(
        "ListContains",
        "Contains",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSI3LjUiIHgyPSIzNC44IiB5Mj0iNy41Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iNy41IiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTkuMyIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjI1LjEiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxMy42IiByPSIyIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy42IiB5MT0iMzAuOSIgeDI9IjM0LjgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGcgaWQ9InNlYXJjaCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTIuOTQ2IC0yLjk0NikiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0NzAiIGNsYXNzPSJzdDIiIGQ9Ik0zMy40LDMwLjZsLTUuMi01LjJjMi43LTMuMywyLjItOC4xLTEtMTAuN3MtOC4xLTIuMy0xMC43LDFzLTIuMiw4LjEsMSwxMC43DQoJCWMyLjksMi4zLDYuOSwyLjMsOS43LDBsNS4yLDUuMkwzMy40LDMwLjZ6IE0xNi4xLDIwLjZjMC0zLjQsMi43LTYuMiw2LjItNi4yczYuMiwyLjcsNi4yLDYuMnMtMi43LDYuMi02LjIsNi4yUzE2LjEsMjQsMTYuMSwyMC42eg0KCQkiLz4NCjwvZz4NCjxnIGlkPSJieC1jdXJyZW50LWxvY2F0aW9uIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtNCAtNCkiPg0KCTxjaXJjbGUgaWQ9IkVsaXBzZV80NjYiIGNsYXNzPSJzdDEiIGN4PSIyMy40IiBjeT0iMjEuNiIgcj0iMS41Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ5MCIgY2xhc3M9InN0MSIgZD0iTTIzLjgsMTguN3YtMC44aC0wLjd2MC44Yy0xLjQsMC4xLTIuNSwxLjItMi42LDIuNmgtMC44VjIyaDAuOGMwLjEsMS40LDEuMiwyLjUsMi42LDIuNg0KCQl2MC44aDAuN3YtMC44YzEuNC0wLjEsMi41LTEuMiwyLjYtMi42aDAuOHYtMC43aC0wLjhDMjYuMSwxOS45LDI1LjIsMTguOSwyMy44LDE4Ljd6IE0yMy40LDIzLjhjLTEuMiwwLTIuMi0xLTIuMi0yLjINCgkJYzAtMS4yLDEtMi4yLDIuMi0yLjJjMS4yLDAsMi4yLDEsMi4yLDIuMkMyNS42LDIyLjgsMjQuNiwyMy44LDIzLjQsMjMuOHoiLz4NCjwvZz4NCjwvc3ZnPg0K",
        "BasicPackage",
        "Event"
    );
    
    /// <summary>
    /// Puts the event only under the "List" collection, the same value the Convert and Count events
    /// use.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>
    {
        "List"
    };

    /// <summary>
    /// The only search tag is "contains"; Count, by contrast, carries two tags.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "contains"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
    {
        // The JSON is parsed before the base call, so if MapJsonToClass throws, the base load
        // never runs.
        var parameters = JsonActivityParser.MapJsonToClass<ContainsParameters>(activity.ActivityParameters);

        // Update the Base of Set Parameters
        base.LoadActivityParametersFromJson(activity, variables, activities);
        
        // Runs after the base load. It writes into EventParameters by key, so entries named
        // IdNextActivityTrue, IdNextActivityFalse, VariableName and Item must already exist at
        // this point.
        LoadValuesFromJson(parameters);
    }

    /// <summary>
    /// The dualOut argument is ignored. The base is called with its own default, and the flow setup
    /// is always called with (true, true), whereas Convert and Count pass false to the base and
    /// call the flow setup with no arguments.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        base.LoadActivityParametersDefault();
        // These flow arguments go with the two next-activity ids that LoadValuesFromJson later
        // fills.
        LoadActivityFlowParametersDefault(true, true);

        // Contains parameters
        EventParameters.AddRange(ContainsIdeParameters.Parameters(this));
        
        // Parameter Groups
        ParameterGroups.AddRange(ContainsIdeParameters.Groups());
    }

    /// <summary>
    /// Copies each value from the parsed object into the parameter of the same name through
    /// UpdateValue. A key that is renamed in the templates must also be renamed here.
    /// </summary>
    private void LoadValuesFromJson(ContainsParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        // Only this event sets a false target; Convert and Count set just IdNextActivityTrue.
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);

        // Contains parameters
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["Item"].UpdateValue(parameters.Item);
    }
}
