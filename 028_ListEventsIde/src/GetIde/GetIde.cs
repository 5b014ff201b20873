/*
 * Defines the editor side of a list Get step with two next-activity exits. Default setup builds
 * the base and flow parameters, then appends the templates and groups from GetIdeParameters.
 * Loading a saved activity turns its JSON into GetParameters and copies six values into
 * EventParameters by key: both exits, the list name, method, position and output.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.GetIde;

public class GetIde : ParentEventIde
{
    /// <summary>
    /// The JSON is parsed first and the values are copied after the base loader runs, so these six
    /// values are what the entries finally hold. Each key must already be present in
    /// EventParameters.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        var parametersJson = JsonActivityParser.MapJsonToClass<ListEvents.Get.GetParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parametersJson);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // true is passed whatever the caller's dualOut is. This is consistent with both
        // IdNextActivityTrue and IdNextActivityFalse being restored from JSON.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);
        EventParameters.AddRange(GetIdeParameters.Parameters(this));
        ParameterGroups.AddRange(GetIdeParameters.Groups());
    }

    /// <summary>
    /// The keys must match the template names in GetIdeParameters.Parameters and the two flow
    /// parameter names. A mismatch breaks the lookup for that value.
    /// </summary>
    private void LoadValuesFromJson(ListEvents.Get.GetParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["Method"].UpdateValue(parameters.Method);
        EventParameters["Position"].UpdateValue(parameters.Position);
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    /// <summary>
    /// Identity metadata: an internal name, a display label, an inline SVG icon as a base64 data
    /// URI, and two category strings.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("ListGet", "Get", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAzNiAzNiIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMzYgMzY7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KCS5zdDJ7ZmlsbDojMjk0MjU3O30NCgkuc3Qze2ZpbGw6bm9uZTtzdHJva2U6IzI5NDI1NztzdHJva2Utd2lkdGg6MS41O3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8Zz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KCTxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMTkuMyIgeDI9IjM0LjgiIHkyPSIxOS4zIi8+DQoJPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjI1LjEiIHgyPSIxNy45IiB5Mj0iMjUuMSIvPg0KCTxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCgk8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTkuMyIgcj0iMiIvPg0KCTxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQoJPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMzAuOSIgeDI9IjE4IiB5Mj0iMzAuOSIvPg0KCTxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIzMC45IiByPSIyIi8+DQo8L2c+DQo8Zz4NCgk8Zz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk1OSIgY2xhc3M9InN0MiIgZD0iTTM0LjYsMjMuM0gzM3YzLjVoMS42VjIzLjN6Ii8+DQoJCTxnPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMTk1OV8xXyIgY2xhc3M9InN0MiIgZD0iTTMwLDI1Ljh2MS42aDQuNXYtMS42SDMweiIvPg0KCQk8L2c+DQoJPC9nPg0KCTxwYXRoIGNsYXNzPSJzdDMiIGQ9Ik0zMy44LDMwLjJjLTAuNSwyLjgtMyw1LTYsNWMtMy40LDAtNi4xLTIuNy02LjEtNi4xczIuNy02LjEsNi4xLTYuMWMyLjMsMCw0LjIsMS4yLDUuMywzLjEiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage", "Event");
    public IEnumerable<string> _Collections { get; set; } = new List<string>(["List"]);
    /// <summary>
    /// Fixed collection and search-tag lists under which the step is listed.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["get", "position"]);
}
