/*
 * Defines the editor-side "Contains" activity: it holds display metadata, builds its default
 * parameter set and restores saved values from an activity's JSON. LoadActivityParametersDefault
 * fills EventParameters and ParameterGroups from the base class, the flow defaults and
 * ContainsIdeParameters. LoadActivityParametersFromJson then writes stored values into those
 * entries, looking each one up by name. The true and false next-activity ids, plus the Text and
 * Text2 entries, are the state both paths share.
 */
using System.Text.Json;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CompoundDataModels.ViewModels.References.ReferenceCreator;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using TextManipulationEvents.Contains;

namespace TextManipulationEventsIde.ContainsIde;

public class ContainsIde : ParentEventIde
{
    /// <summary>
    /// The arguments are positional: two name strings, an icon given as a base64 SVG data URI, and
    /// two further labels.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new("Contains",
        "Contains",
        "data:image/svg+xml;base64," +
        "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGlkPSJUcmF6YWRvXzE4IiBjbGFzcz0ic3QyIiBkPSJNMjAuNSwxNi4yYzAtMS43LS43LTMuNC0xLjktNC42LTEuMi0xLjItMi44LTEuOS00LjYtMS45cy0zLjQuNy00LjYsMS45Yy0xLjIsMS4yLTEuOSwyLjgtMS45LDQuNnMuNywzLjQsMS45LDQuNiwyLjgsMS45LDQuNiwxLjksMy40LS43LDQuNi0xLjljMS4yLTEuMiwxLjktMi44LDEuOS00LjZaTTI3LjksMjguMmMwLDEtLjgsMS44LTEuOCwxLjhzLTEtLjItMS4zLS41bC00LjktNC45Yy0xLjcsMS4yLTMuNywxLjgtNS43LDEuOHMtMi43LS4zLTMuOS0uOGMtMi40LTEtNC40LTMtNS40LTUuNC0xLjEtMi41LTEuMS01LjQsMC03LjksMS0yLjQsMy00LjQsNS40LTUuNCwyLjUtMS4xLDUuNC0xLjEsNy45LDAsMi40LDEsNC40LDMsNS40LDUuNHMuOCwyLjYuOCwzLjljMCwyLjEtLjYsNC4xLTEuOCw1LjdsNC45LDQuOWMuMy4zLjUuOC41LDEuM2gtLjFaIi8+CiAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTE0LjIsMTMuMXY3LjRoMS42Yy4xLDAsLjMsMCwuMywwLDAsMCwwLC4xLDAsLjJzMCwuMi0uMS4yYzAsMC0uMSwwLS4zLDBoLTMuOGMtLjEsMC0uMywwLS4zLDBzMCwwLDAtLjIsMC0uMiwwLS4yYzAsMCwwLDAsLjMsMGgxLjZ2LTcuNGgtMi41djIuMWMwLC4xLDAsLjMsMCwuNCwwLDAtLjEsMC0uMiwwLDAsMC0uMSwwLS4yLDBzMC0uMiwwLS40di0yLjhoNi45djIuOGMwLC4xLDAsLjMsMCwuM3MtLjEsMC0uMiwwLS4xLDAtLjIsMGMwLDAsMCwwLDAtLjN2LTIuMWgtMi43WiIvPgo8L3N2Zz4=",
        "BasicPackage",
        "Event");

    /// <summary>
    /// A single collection name, identical to the one used by EndsWithIde and EqualsIde.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } =
        new List<string> { "Text Manipulation" };

    /// <summary>
    /// Lowercase keywords. Only "contains" is specific to this activity; the other five also appear
    /// in the EndsWith and Equals tag lists.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "string", "text", "manipulation", "textmanipulation", "write", "contains" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // Maps the raw ActivityParameters JSON onto ContainsParameters. Only IdNextActivityTrue,
        // IdNextActivityFalse, Text and Text2 are read from the result.
        var parameters =
            Parser.JsonActivityParser.MapJsonToClass<ContainsParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // Runs after the base load, so the values it writes are the last ones this method sets.
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Order shapes the resulting lists: base entries come first, then flow parameters, and the
        // Contains-specific templates and groups are appended last.
        base.LoadActivityParametersDefault();
        LoadActivityFlowParametersDefault();
        EventParameters.AddRange(ContainsIdeParameters.Parameters(this));
        ParameterGroups.AddRange(ContainsIdeParameters.Groups());
    }

    private void LoadValuesFromJson(ContainsParameters parameters)
    {
        // Each indexer lookup needs an entry with exactly this name in EventParameters. Text and
        // Text2 must match the names ContainsIdeParameters registers, so renaming only one side
        // breaks loading.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Text2"].UpdateValue(parameters.Text2);
    }
}
