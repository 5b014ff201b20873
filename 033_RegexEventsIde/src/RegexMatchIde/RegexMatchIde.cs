/*
 * Describes the "Exists match" regex event for the IDE, whose parameters carry both a true and a
 * false next-activity id. There are two ways to fill them. The default path sets up the base and
 * flow parameters, appends the templates and groups from RegexMatchIdeParameters and attaches the
 * advanced-edit button from the same class. The saved-activity path runs base loading first, maps
 * the activity's JSON to RegexMatchParameters and copies eight values onto the EventParameters
 * entries with matching names.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;

namespace RegexEventsIde.RegexMatchIde;

using EventAuxiliaries;
using RegexEvents.RegexMatch;
using Parser;

public class RegexMatchIde : ParentEventIde
{
    /// <summary>
    /// The arguments are the event identifier, its bracketed label, an SVG icon carried as a base64
    /// data URI, and then "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("RegexMatch", "[Regex] Exists match", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1saW5lam9pbjpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MntmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qze2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTI5LDM4LjYiLz4NCjxnIGlkPSJzZWFyY2giIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0yLjk0NiAtMi45NDYpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNDcwIiBjbGFzcz0ic3QxIiBkPSJNMzUuNSwzNC40bC04LjctOC43YzQuNC01LjQsMy44LTEzLjUtMS41LTE3LjlTMTEuOSw0LDcuNCw5LjRTMy42LDIyLjgsOSwyNy4zDQoJCWM0LjYsMy44LDExLjUsMy44LDE2LjEsMGw4LjcsOC43TDM1LjUsMzQuNHoiLz4NCjwvZz4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QyIiBkPSJNMTAuMywxMGwxLjIsMS41bC0wLjcsMC4yTDEwLDEwLjJsLTEsMS41bC0wLjUtMC4zTDkuNiwxMEw3LjksOS43TDguMSw5bDEuNSwwLjVWNy44aDAuN2wtMC4yLDEuN0wxMS43LDkNCgkJCWwwLjIsMC43TDEwLjMsMTB6Ii8+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QzIiBkPSJNNy4yLDE0LjVjLTAuMiwwLTAuMywwLTAuNS0wLjJjMC0wLjItMC4yLTAuMy0wLjItMC41czAtMC4zLDAuMi0wLjVjMC4yLTAuMiwwLjMtMC4yLDAuNS0wLjINCgkJCWMwLjIsMCwwLjIsMCwwLjMsMGMwLDAsMC4yLDAsMC4yLDAuMmMwLDAuMiwwLjIsMC4yLDAuMiwwLjNjMCwwLDAsMC4yLDAsMC4zYzAsMCwwLDAsMCwwLjJsLTAuMiwwLjJsLTAuMiwwLjINCgkJCUM3LjQsMTQuNSw3LjQsMTQuNSw3LjIsMTQuNXoiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0iY2hlY2siIHRyYW5zZm9ybT0idHJhbnNsYXRlKC01LjQwMSAtOC4wMTMpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18yMDA0IiBjbGFzcz0ic3QzIiBkPSJNMjguNiwxOS42bC0yLjgtMC43Yy0wLjItMC4yLTAuNS0wLjItMC43LDBsLTYuOSw2LjlsLTIuNC0yLjRjLTAuMi0wLjItMC41LTAuMi0wLjcsMA0KCQlsLTEuNywxLjRjLTAuMiwwLjItMC4yLDAuNSwwLDAuN2w0LjYsNC42bDAuMiwwLjJsMCwwbDAsMGMwLjIsMCwwLjIsMCwwLjItMC4ybDEwLTEwQzI4LjgsMjAuMSwyOC44LDE5LjcsMjguNiwxOS42TDI4LjYsMTkuNnoiLz4NCjwvZz4NCjwvc3ZnPg0K",
        "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Regex" };

    /// <summary>
    /// Lowercase search keywords for the event, including the joined form "regularexpression".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "exists", "match", "regular", "expression", "regularexpression", "regular" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // ActivityParameters is mapped into RegexMatchParameters from RegexEvents.RegexMatch,
        // whose properties supply the values read in LoadValuesFromJson.
        var p = JsonActivityParser.MapJsonToClass<RegexMatchParameters>(activity.ActivityParameters);

        LoadValuesFromJson(p);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Both the base call and the flow setup receive true whatever dualOut is. This fits the
        // true and false branch ids restored in LoadValuesFromJson.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);

        EventParameters.AddRange(RegexMatchIdeParameters.Parameters(this));
        ParameterGroups.AddRange(RegexMatchIdeParameters.Groups());
        // The render fragment from RegexMatchIdeParameters opens a RegexMatchAssistant component.
        AdvancedEditButton = RegexMatchIdeParameters.AdvancedEditButton();
    }

    private void LoadValuesFromJson(RegexMatchParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        // The assembled expression is restored together with the Patterns list and its three
        // flags, so both the final text and the parts it was built from come back after a reload.
        EventParameters["RegularExpression"].UpdateValue(parameters.RegularExpression);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Patterns"].UpdateValue(parameters.Patterns);
        EventParameters["StartOfString"].UpdateValue(parameters.StartOfString);
        EventParameters["EndOfString"].UpdateValue(parameters.EndOfString);
        EventParameters["IgnoreCase"].UpdateValue(parameters.IgnoreCase);
    }
}
