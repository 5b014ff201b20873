/*
 * Defines the editor-side "Count" list event: its identity, icon, "List" collection and the tags
 * "count" and "number". LoadActivityParametersDefault sets up single-exit flow parameters and
 * appends the templates and groups from CountIdeParameters. LoadActivityParametersFromJson parses
 * the saved JSON into CountParameters, runs the base load, and copies the list variable name and
 * output into the named entries. The output value is stored by direct assignment instead of
 * through UpdateValue.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using GlobalVariables;
using ListEvents.Count;
using Parser;
using System.Diagnostics.CodeAnalysis;

namespace ListEventsIde.CountIde;

/// <summary>
/// Its internal name is "ListCount" and its display name is "Count". The icon is an inline base64
/// data URI.
/// </summary>
public class CountIde : ParentEventIde
{
    // Internal Parameters
    [SuppressMessage("ReSharper", "RedundantDefaultMemberInitializer")]
    public InternalEventParameters _InternalParameters { get; set; } = new(
        "ListCount",
        "Count",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC4yNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEzLjEiIHkxPSI3LjYiIHgyPSIzNC4yIiB5Mj0iNy42Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTMuMSIgeTE9IjEzLjQiIHgyPSIzNC4yIiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEzLjEiIHkxPSIxOS4zIiB4Mj0iMzQuMiIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSIxMy4xIiB5MT0iMjQuOSIgeDI9IjM0LjIiIHkyPSIyNC45Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTMuMiIgeTE9IjMwLjkiIHgyPSIzNC4yIiB5Mj0iMzAuOSIvPg0KPGc+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTQuNCw2LjNMNC40LDYuM0wzLjQsNi45TDMuMiw2LjNsMS4zLTAuOGgwLjh2NS45SDQuNFY2LjN6Ii8+DQo8L2c+DQo8Zz4NCgk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMy4zLDIyLjZWMjJsMC42LTAuNmMxLjUtMS4zLDIuMS0yLjEsMi4xLTNjMC0wLjYtMC40LTEuMS0xLjEtMS4xYy0wLjYsMC0wLjksMC4yLTEuMSwwLjZsLTAuMi0wLjYNCgkJYzAuNC0wLjQsMC45LTAuNiwxLjctMC42YzEuMywwLDEuNywwLjksMS43LDEuN2MwLDEuMS0wLjgsMS45LTIuMSwzbC0wLjQsMC40bDAsMGgyLjZ2MC44SDMuM3oiLz4NCjwvZz4NCjxnPg0KCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0zLjcsMzIuOEMzLjksMzMsNC40LDMzLjIsNSwzMy4yYzAuOSwwLDEuMy0wLjYsMS4zLTEuMWMwLTAuOC0wLjgtMS4xLTEuNS0xLjFINC4ydi0wLjZoMC40DQoJCWMwLjYsMCwxLjMtMC40LDEuMy0wLjljMC0wLjQtMC40LTAuOS0wLjktMC45Yy0wLjQsMC0wLjksMC4yLTEuMSwwLjRsLTAuMi0wLjZjMC40LTAuMiwwLjktMC40LDEuNS0wLjRjMS4xLDAsMS43LDAuOCwxLjcsMS4zDQoJCWMwLDAuNi0wLjQsMS4xLTEuMSwxLjNsMCwwYzAuOCwwLjIsMS4zLDAuOCwxLjMsMS41YzAsMC45LTAuOCwxLjctMi4xLDEuN2MtMC42LDAtMS4xLTAuMi0xLjUtMC40TDMuNywzMi44eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
        "BasicPackage",
        "Event"
    );

    public IEnumerable<string> _Collections { get; set; } = new List<string>
    {
        "List"
    };

    /// <summary>
    /// This is the only list event here with two tags, so a search for either word finds it.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "count", "number"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
    {
        // Parsing happens before the base call, so a parse failure leaves the base state
        // untouched.
        var parameters = JsonActivityParser.MapJsonToClass<CountParameters>(activity.ActivityParameters);

        // Update the Base of Set Parameters
        base.LoadActivityParametersFromJson(activity, variables, activities);
        
        // Relies on EventParameters already holding entries named IdNextActivityTrue, VariableName
        // and Output, because it looks each one up by key.
        LoadValuesFromJson(parameters);
    }

    /// <summary>
    /// dualOut is ignored: false is always passed to the base, and the flow setup runs with no
    /// arguments, giving one next-activity target.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault();

        // Count parameters
        EventParameters.AddRange(CountIdeParameters.Parameters(this));
        
        // Parameter Groups
        ParameterGroups.AddRange(CountIdeParameters.Groups());
    }
    
    /// <summary>
    /// Only the true target is filled, since this event has a single exit.
    /// </summary>
    private void LoadValuesFromJson(CountParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);

        // Count parameters
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        // Output is written straight to ParameterData, so whatever extra work UpdateValue does is
        // skipped for this entry, unlike VariableName just above.
        EventParameters["Output"].ParameterData = parameters.Output;
    }
}
