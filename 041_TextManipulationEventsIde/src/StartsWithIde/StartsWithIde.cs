/*
 * Describes the StartsWith text event to the editor: its identity, icon, collection and keywords,
 * its default parameters, and how saved values are reloaded from an activity's JSON.
 * LoadActivityParametersDefault fills EventParameters and ParameterGroups.
 * LoadActivityParametersFromJson then writes saved values into entries looked up by name, so each
 * name used there must already exist in EventParameters. Unlike the Strip and Substring events
 * beside it, this one sets up two outgoing branches, a True and a False next activity.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Parser;
using TextManipulationEvents.StartsWith;

namespace TextManipulationEventsIde.StartsWithIde;

public class StartsWithIde : ParentEventIde
{
    /// <summary>
    /// Rebuilds a saved StartsWith activity in three steps: parse the event's own fields, let the
    /// base class load the shared state, then copy the parsed fields into the named entries.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // The JSON is parsed before the base call, but its values are not applied until after it.
        var parameters = JsonActivityParser.MapJsonToClass<StartsWithParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // This runs after the base load, so when the method returns the named entries hold these
        // values, whatever the base call left in them.
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Passes true whatever dualOut the caller gives, so this event always gets the two-branch
        // setup. That matches the IdNextActivityFalse entry filled in LoadValuesFromJson.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true);
        // The event's own templates and groups are appended after the base and flow defaults, so
        // they sit behind those entries in each collection.
        EventParameters.AddRange(StartsWithIdeParameters.Parameters(this));
        ParameterGroups.AddRange(StartsWithIdeParameters.Groups());
    }

    private void LoadValuesFromJson(StartsWithParameters parameters)
    {
        // Both next-activity ids are restored, one per branch, alongside the two texts the event
        // compares.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Text2"].UpdateValue(parameters.Text2);
    }

    /// <summary>
    /// Identity handed to the IDE, in this order: internal name, display name, an icon given as a
    /// data URI that declares base64-encoded SVG, then the strings "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("StartsWith", "Starts with",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuMnB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGlkPSJUcmF6YWRvXzE4IiBjbGFzcz0ic3QyIiBkPSJNMjAuMiwxMi43YzAtMS43LS43LTMuNC0xLjktNC42LTEuMi0xLjItMi44LTEuOS00LjYtMS45cy0zLjQuNy00LjYsMS45Yy0xLjIsMS4yLTEuOSwyLjgtMS45LDQuNnMuNywzLjQsMS45LDQuNiwyLjgsMS45LDQuNiwxLjksMy40LS43LDQuNi0xLjljMS4yLTEuMiwxLjktMi44LDEuOS00LjZaTTI3LjYsMjQuN2MwLDEtLjgsMS44LTEuOCwxLjhzLTEtLjItMS4zLS41bC00LjktNC45Yy0xLjcsMS4yLTMuNywxLjgtNS43LDEuOHMtMi43LS4zLTMuOS0uOGMtMi40LTEtNC40LTMtNS40LTUuNC0xLjEtMi41LTEuMS01LjQsMC03LjksMS0yLjQsMy00LjQsNS40LTUuNCwyLjUtMS4xLDUuNC0xLjEsNy45LDAsMi40LDEsNC40LDMsNS40LDUuNHMuOCwyLjYuOCwzLjljMCwyLjEtLjYsNC4xLTEuOCw1LjdsNC45LDQuOWMuMy4zLjUuOC41LDEuM2gtLjFaIi8+CiAgPGc+CiAgICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMy45LDMwLjFjLjMuMi43LjMsMS4yLjMuNywwLDEuMS0uNCwxLjEtLjlzLS4zLS44LTEtMWMtLjgtLjMtMS40LS43LTEuNC0xLjVzLjctMS40LDEuNy0xLjQuOS4xLDEuMS4zbC0uMi41Yy0uMiwwLS41LS4yLTEtLjItLjcsMC0xLC40LTEsLjhzLjMuNywxLDFjLjkuMywxLjMuOCwxLjMsMS41cy0uNiwxLjUtMS44LDEuNS0xLS4xLTEuMy0uM2wuMi0uNloiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik04LjgsMjYuM2gtMS42di0uNmgzLjh2LjZoLTEuNnY0LjZoLS43di00LjZaIi8+CiAgICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMTEuOSwyOS4ybC0uNSwxLjZoLS43bDEuOC01LjJoLjhsMS44LDUuMmgtLjdsLS42LTEuNmgtMS44Wk0xMy41LDI4LjdsLS41LTEuNWMtLjEtLjMtLjItLjYtLjMtLjloMGMwLC4zLS4yLjYtLjMuOWwtLjUsMS41aDEuNloiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xNS43LDI1LjhjLjMsMCwuOC0uMSwxLjMtLjEuNywwLDEuMi4xLDEuNS40LjMuMi40LjYuNCwxLDAsLjctLjQsMS4xLTEsMS4zaDBjLjQuMi42LjUuOCwxLjEuMi43LjMsMS4yLjQsMS40aC0uN2MwLS4xLS4yLS42LS4zLTEuMi0uMi0uNy0uNC0xLTEtMWgtLjZ2Mi4yaC0uN3YtNS4xWk0xNi40LDI4LjFoLjdjLjcsMCwxLjItLjQsMS4yLTFzLS41LTEtMS4yLTFjLS4zLDAtLjYsMC0uNywwdjEuOVoiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yMC45LDI2LjNoLTEuNnYtLjZoMy44di42aC0xLjZ2NC42aC0uN3YtNC42WiIvPgogIDwvZz4KPC9zdmc+",
            "BasicPackage", "Event");

    /// <summary>
    /// The single collection this event is listed under, shared with the Strip and Substring
    /// events.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Text Manipulation" };

    /// <summary>
    /// Lowercase keywords for the event, including run-together forms such as "startswith" and
    /// "textmanipulation".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "string", "text",
        "manipulation", "textmanipulation",
        "write", "starts",
        "startswith", "begin"
    };
}
