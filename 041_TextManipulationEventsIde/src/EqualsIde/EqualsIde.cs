/*
 * Defines the editor-side "Equals" activity, which follows the same pattern as Contains and
 * EndsWith with its own icon and tags. Defaults come from the base class, the flow defaults and
 * EqualsIdeParameters, appended in that order. Loading from JSON parses EqualsParameters and
 * copies four values into EventParameters entries found by name, so those names must match the
 * registered templates.
 */
using System.Text.Json;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CompoundDataModels.ViewModels.References.ReferenceCreator;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using TextManipulationEvents.Equals;

namespace TextManipulationEventsIde.EqualsIde;

public class EqualsIde : ParentEventIde
{
    /// <summary>
    /// Two name strings, a base64 SVG data URI for the icon, and two further labels, given
    /// positionally.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new("Equals",
        "Equals",
        "data:image/svg+xml;base64," +
        "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxLCAuc3QyIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICB9CgogICAgICAuc3QxLCAuc3QyIHsKICAgICAgICBzdHJva2Utd2lkdGg6IDJweDsKICAgICAgfQogICAgPC9zdHlsZT4KICA8L2RlZnM+CiAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTI2LjgsNS43Ii8+CiAgPHJlY3QgY2xhc3M9InN0MSIgeD0iLjkiIHk9IjEiIHdpZHRoPSIyOS42IiBoZWlnaHQ9IjMyLjQiIHJ4PSIzLjEiIHJ5PSIzLjEiLz4KICA8Zz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xNiwxNi4xdjEyLjFoMi42Yy4yLDAsLjQsMCwuNS4xLDAsMCwuMS4yLjEuM3MtLjEuMy0uMi40YzAsMC0uMiwwLS40LDBoLTYuMmMtLjIsMC0uNCwwLS41LS4xcy0uMS0uMS0uMS0uMy4xLS4zLjEtLjNjMCwwLDAsMCwuNS0uMWgyLjZ2LTEyLjFoLTQuMXYzLjVjMCwuMiwwLC41LDAsLjYtLjEsMC0uMi4xLS4zLjEtLjEsMC0uMiwwLS4zLS4xcy0uMS0uNC0uMS0uNnYtNC42aDExLjN2NC42YzAsLjIsMCwuNC0uMS41cy0uMi4xLS4zLjEtLjIsMC0uMy0uMWMwLDAsMCwwLS4xLS41di0zLjVoLTQuNVoiLz4KICAgIDxsaW5lIGNsYXNzPSJzdDIiIHgxPSI5LjciIHkxPSIxMSIgeDI9IjIxLjciIHkyPSIxMSIvPgogICAgPGxpbmUgY2xhc3M9InN0MiIgeDE9IjkuNyIgeTE9IjUuNSIgeDI9IjIxLjciIHkyPSI1LjUiLz4KICA8L2c+Cjwvc3ZnPg==",
        "BasicPackage",
        "Event");

    /// <summary>
    /// The same collection as the other text manipulation activities.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } =
        new List<string> { "Text Manipulation" };

    /// <summary>
    /// "equals" is the only keyword that distinguishes this list from the Contains and EndsWith
    /// tags.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "string", "text", "manipulation", "textmanipulation", "write", "equals" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // Parses the stored JSON before the base load, and applies the values after it.
        var parameters =
            Parser.JsonActivityParser.MapJsonToClass<EqualsParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // Runs last, so these values are the final state this method sets.
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Equals-specific templates and groups are appended after the base and flow entries.
        base.LoadActivityParametersDefault();
        LoadActivityFlowParametersDefault();
        EventParameters.AddRange(EqualsIdeParameters.Parameters(this));
        ParameterGroups.AddRange(EqualsIdeParameters.Groups());
    }

    private void LoadValuesFromJson(EqualsParameters parameters)
    {
        // The lookup keys must match the entry names exactly. "Text" and "Text2" come from
        // EqualsIdeParameters.Parameters.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Text2"].UpdateValue(parameters.Text2);
    }
}
