/*
 * Defines the editor-side "Ends with" activity, with the same structure as the Contains activity
 * but its own icon, tags and parameter types. LoadActivityParametersDefault builds EventParameters
 * and ParameterGroups from the base defaults, the flow defaults and EndsWithIdeParameters.
 * LoadActivityParametersFromJson deserializes stored JSON into EndsWithParameters and copies four
 * values into those named entries. Restoring from JSON therefore relies on the named entries being
 * present, including "Text" and "Text2" as declared in EndsWithIdeParameters.
 */
using System.Text.Json;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CompoundDataModels.ViewModels.References.ReferenceCreator;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using TextManipulationEvents.EndsWith;


namespace TextManipulationEventsIde.EndsWithIde;

public class EndsWithIde : ParentEventIde
{
    /// <summary>
    /// The first name string has no space while the second reads "Ends with". The icon is a base64
    /// SVG data URI and is followed by two further labels.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new("EndsWith",
        "Ends with",
        "data:image/svg+xml;base64," +
        "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuMnB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGlkPSJUcmF6YWRvXzE4IiBjbGFzcz0ic3QyIiBkPSJNMjAuMiwxMi43YzAtMS43LS43LTMuNC0xLjktNC42LTEuMi0xLjItMi44LTEuOS00LjYtMS45cy0zLjQuNy00LjYsMS45Yy0xLjIsMS4yLTEuOSwyLjgtMS45LDQuNnMuNywzLjQsMS45LDQuNiwyLjgsMS45LDQuNiwxLjksMy40LS43LDQuNi0xLjljMS4yLTEuMiwxLjktMi44LDEuOS00LjZaTTI3LjYsMjQuN2MwLDEtLjgsMS44LTEuOCwxLjhzLTEtLjItMS4zLS41bC00LjktNC45Yy0xLjcsMS4yLTMuNywxLjgtNS43LDEuOHMtMi43LS4zLTMuOS0uOGMtMi40LTEtNC40LTMtNS40LTUuNC0xLjEtMi41LTEuMS01LjQsMC03LjksMS0yLjQsMy00LjQsNS40LTUuNCwyLjUtMS4xLDUuNC0xLjEsNy45LDAsMi40LDEsNC40LDMsNS40LDUuNHMuOCwyLjYuOCwzLjljMCwyLjEtLjYsNC4xLTEuOCw1LjdsNC45LDQuOWMuMy4zLjUuOC41LDEuM2gtLjFaIi8+CiAgPGc+CiAgICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNOC4xLDI3LjloLTIuNHYyLjJoMi42di43aC0zLjR2LTYuMmgzLjR2LjdoLTIuNXYxLjloMi40di42aC0uMVoiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik05LjUsMzAuN3YtNi4yaC45bDEuOSwzLjFjLjQuNy45LDEuMywxLDIuMWgwdi01aC43djYuMmgtLjdsLTEuOS0zLjFjLS40LS43LS45LTEuMy0xLjItMi4xaDB2NS4xaC0uN1oiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xNS41LDI0LjZoMS42YzEuMiwwLDEuOS4zLDIuNS43LjYuNC45LDEuMi45LDIuMnMtLjMsMS44LS45LDIuNC0xLjUuOS0yLjYuOWgtMS41di02aDBaTTE2LjIsMzAuMWguN2MxLjgsMCwyLjYtLjksMi42LTIuNnMtLjktMi40LTIuNS0yLjQtLjcsMC0uOSwwdjQuOGgwWiIvPgogIDwvZz4KPC9zdmc+",
        "BasicPackage",
        "Event");

    /// <summary>
    /// Same single collection as the other text activities.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } =
        new List<string> { "Text Manipulation" };

    /// <summary>
    /// Adds "ends" and "endswith" to the six keywords shared with Contains and Equals.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
        { "string", "text", "manipulation", "textmanipulation", "write", "ends", "endswith" };
    
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // The typed parameter object is created before the base call, but its values are applied
        // only after the base load finishes.
        var parameters =
            Parser.JsonActivityParser.MapJsonToClass<EndsWithParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // Writes the parsed values last, so they become the final state set by this method.
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Base entries, then flow parameters, then the two EndsWith templates and the "In" and
        // "Options" groups, in that order.
        base.LoadActivityParametersDefault();
        LoadActivityFlowParametersDefault();
        EventParameters.AddRange(EndsWithIdeParameters.Parameters(this));
        ParameterGroups.AddRange(EndsWithIdeParameters.Groups());
    }

    private void LoadValuesFromJson(EndsWithParameters parameters)
    {
        // Each indexer key must already exist in EventParameters. "Text" and "Text2" correspond to
        // the templates built in EndsWithIdeParameters.Parameters, so renaming a template requires
        // the same change here.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Text2"].UpdateValue(parameters.Text2);
    }
}
