/*
 * Defines the editor-side "Convert" list event: its identity, icon, "List" collection and
 * "convert" tag, plus the loading of its parameters. LoadActivityParametersDefault builds the
 * shared flow parameters with a single exit, then appends the templates and groups from
 * ConvertIdeParameters. LoadActivityParametersFromJson parses the saved JSON into
 * ConvertParameters, runs the base load, and then writes the next-activity id, source list, target
 * type and output name into the entries created by those templates.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using GlobalVariables;
using ListEvents.Convert;
using Parser;
using System.Diagnostics.CodeAnalysis;

namespace ListEventsIde.ConvertIde;

/// <summary>
/// Its internal name is "ListConvert" and its display name is "Convert". The icon is an inline
/// base64 data URI.
/// </summary>
public class ConvertIde : ParentEventIde
{
    // Internal Parameters
    [SuppressMessage("ReSharper", "RedundantDefaultMemberInitializer")]
    public InternalEventParameters _InternalParameters { get; set; } = new(
        "ListConvert",
        "Convert",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxsaW5lIGNsYXNzPSJzdDAiIHgxPSI1LjQiIHkxPSIzLjgiIHgyPSIxOS42IiB5Mj0iMy44Ii8+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUuNCwxNS4zYzIuMywwLDQuNiwwLDYuOSwwIi8+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUuNCwxMS41YzQuNywwLDkuNSwwLDE0LjMsMCIvPg0KCTxsaW5lIGNsYXNzPSJzdDAiIHgxPSI1LjQiIHkxPSI3LjgiIHgyPSIxOS42IiB5Mj0iNy44Ii8+DQoJPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMS44IiBjeT0iMy44IiByPSIxLjMiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxLjgiIGN5PSIxMS41IiByPSIxLjMiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxLjgiIGN5PSIxNS40IiByPSIxLjMiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxLjgiIGN5PSI3LjgiIHI9IjEuMyIvPg0KPC9nPg0KPGc+DQoJPGxpbmUgY2xhc3M9InN0MCIgeDE9IjIwLjIiIHkxPSIyMCIgeDI9IjM0LjUiIHkyPSIyMCIvPg0KCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yMC4yLDMxLjZjMi4zLDAsNC42LDAsNi45LDAiLz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMjAuMiwyNy43YzQuNywwLDkuNSwwLDE0LjMsMCIvPg0KCTxsaW5lIGNsYXNzPSJzdDAiIHgxPSIyMC4yIiB5MT0iMjQiIHgyPSIzNC41IiB5Mj0iMjQiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxNi43IiBjeT0iMjAiIHI9IjEuMyIvPg0KCTxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjE2LjciIGN5PSIyNy43IiByPSIxLjMiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxNi43IiBjeT0iMzEuNiIgcj0iMS4zIi8+DQoJPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMTYuNyIgY3k9IjI0IiByPSIxLjMiLz4NCjwvZz4NCjxwYXRoIGlkPSJBcnJvd180XyIgY2xhc3M9InN0MiIgZD0iTTI5LDE0bC0wLjctMC43Yy0wLjEtMC4xLTAuNi0wLjEtMC43LDBzLTAuMSwwLjEtMC4xLDAuM2MwLDAuMSwwLDAuMywwLjEsMC4zbDEuNiwxLjYNCgljMC4zLDAuMywwLjYsMC4zLDAuNywwbDEuNi0xLjZjMC4xLTAuMSwwLjEtMC40LDAtMC43Yy0wLjEtMC4xLTAuNC0wLjEtMC43LDBMMzAsMTMuOXYtMC4xYzAtMy41LTIuOS02LjQtNi40LTYuNA0KCWMtMC4zLDAtMC40LDAuMy0wLjQsMC40czAuMywwLjQsMC40LDAuNGMzLjEsMCw1LjQsMi41LDUuNCw1LjRDMjksMTMuNiwyOSwxNCwyOSwxNHoiLz4NCjwvc3ZnPg0K",
        "BasicPackage",
        "Event"
    );

    public IEnumerable<string> _Collections { get; set; } = new List<string>
    {
        "List"
    };

    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "convert"
    };

    public override void LoadActivityParametersFromJson(BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
    {
        // Parsing happens first, so a failure inside MapJsonToClass stops the load before the base
        // state is updated.
        var parameters = JsonActivityParser.MapJsonToClass<ConvertParameters>(activity.ActivityParameters);

        // Update the Base of Set Parameters
        base.LoadActivityParametersFromJson(activity, variables, activities);
        
        // Must run after the base call and after LoadActivityParametersDefault has added the
        // templates, because it indexes EventParameters by the names those templates declare.
        LoadValuesFromJson(parameters);
    }

    /// <summary>
    /// dualOut is ignored: false is always passed to the base, and the flow setup is called with no
    /// arguments, so the event has a single next-activity target.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault();

        // Convert parameters
        EventParameters.AddRange(ConvertIdeParameters.Parameters(this));
        
        // Parameter Groups
        ParameterGroups.AddRange(ConvertIdeParameters.Groups());
    }

    /// <summary>
    /// Only IdNextActivityTrue is filled, since this event has no false branch.
    /// </summary>
    private void LoadValuesFromJson(ConvertParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);

        // Convert parameters
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        // ConvertTo holds one of the four type names offered by the dropdown in
        // ConvertIdeParameters, which defaults to "String".
        EventParameters["ConvertTo"].UpdateValue(parameters.ConvertTo);
        // Unlike Count, Output is set through UpdateValue rather than by assigning ParameterData
        // directly.
        EventParameters["Output"].UpdateValue(parameters.Output);
    }
}
