/*
 * Describes the Strip text event to the editor: its identity, icon, collection and keywords, its
 * default parameters, and how saved values are reloaded from an activity's JSON. The defaults are
 * built with a single outgoing branch, so only IdNextActivityTrue is restored. The event's own
 * entries come from StripIdeParameters: the input text, the text to remove ("Text2") and an output
 * variable name. LoadValuesFromJson looks these up under the same names, so both places must
 * change together.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Parser;
using TextManipulationEvents.Strip;

namespace TextManipulationEventsIde.StripIde;

public class StripIde : ParentEventIde
{
    /// <summary>
    /// Same order as the other events: parse the Strip fields, run the base load, then copy the
    /// parsed values in last so they are what the entries hold afterwards.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        var parameters = JsonActivityParser.MapJsonToClass<StripParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);
    }
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Always passes false, ignoring dualOut, so the event has one outgoing branch and no False
        // next-activity entry is created or restored.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(dualOut: false);
        // The three Strip templates are appended after the base and flow defaults. Their names are
        // the keys LoadValuesFromJson indexes.
        EventParameters.AddRange(StripIdeParameters.Parameters(this));
        ParameterGroups.AddRange(StripIdeParameters.Groups());
    }
    
    private void LoadValuesFromJson(StripParameters parameters)
    {
        // Only the True branch id exists here, because the defaults were built single-output.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Text2"].UpdateValue(parameters.Text2);
        // Output holds the name of the variable that receives the result, not the result itself.
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    /// <summary>
    /// Identity handed to the IDE: internal and display name both "Strip", a base64 SVG data URI
    /// for the icon, then "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("Strip", "Strip",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QxLCAuc3QyIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QxLCAuc3QzIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMTYuMiw3Ljl2MTloNC4xYy4zLDAsLjcsMCwuOS4yLDAsMCwuMi4zLjIuNXMtLjIuNC0uNC42YzAsMC0uMy4xLS43LjFoLTkuN2MtLjMsMC0uNywwLS45LS4ycy0uMi0uMi0uMi0uNS4yLS41LjItLjVjMCwwLDAtLjEuOS0uMmg0LjFWNy45aC02LjV2NS41YzAsLjMsMCwuOC0uMS45LS4yLjEtLjQuMi0uNS4yLS4yLDAtLjMsMC0uNS0uMnMtLjItLjYtLjItLjl2LTcuMmgxNy44djcuMmMwLC4zLDAsLjctLjIuOXMtLjMuMi0uNS4yLS4zLDAtLjUtLjJjMCwwLDAtLjEtLjItLjl2LTUuNWgtN1oiLz4KICA8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMjYuOCw1LjciLz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxyZWN0IGNsYXNzPSJzdDAiIHg9IjguNiIgeT0iOC4zIiB3aWR0aD0iMTMuMiIgaGVpZ2h0PSIxOC4xIi8+CiAgPHBhdGggY2xhc3M9InN0MSIgZD0iTTE1LjcsMTIuMnYxMC4zaDIuMmMuMiwwLC40LDAsLjUsMCwwLDAsMCwuMiwwLC4zczAsLjItLjIuM2MwLDAtLjIsMC0uNCwwaC01LjNjLS4yLDAtLjQsMC0uNSwwcy0uMSwwLS4xLS4zLjEtLjMuMS0uM2MwLDAsMCwwLC41LDBoMi4ydi0xMC4zaC0zLjV2M2MwLC4yLDAsLjUsMCwuNS0uMSwwLS4yLjEtLjMsMCwwLDAtLjIsMC0uMywwcy0uMS0uMy0uMS0uNXYtMy45aDkuN3YzLjljMCwuMiwwLC40LDAsLjVzLS4yLDAtLjMsMC0uMiwwLS4zLDBjMCwwLDAsMCwwLS41di0zaC0zLjhaIi8+CiAgPGcgaWQ9ImJ4cy1lcmFzZXIiPgogICAgPHBhdGggaWQ9IlRyYXphZG9fMTciIGNsYXNzPSJzdDMiIGQ9Ik0yNC4zLDE2LjdsLTIuMSwyLjEtMi4xLDIuMmMtLjMuMy0uMy45LDAsMS4zbDEuOSwxLjljMCwwLC4yLjEuMy4xaDUuNHYtLjloLTMuMWwzLjItMy4yYy4zLS4zLjMtLjksMC0xLjNoMGwtMi4yLTIuMmMtLjMtLjMtLjktLjMtMS4zLDBoMFpNMjIuNSwyMy41bC0xLjgtMS44LDIuMS0yLjIuMy0uMywyLjIsMi4yLTIuMSwyLjFoLS45WiIvPgogIDwvZz4KPC9zdmc+",
            "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Text Manipulation" };

    /// <summary>
    /// Lowercase keywords for the event. Besides the shared text terms, it adds "strip", "delete"
    /// and "remove".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "string", "text",
        "manipulation", "textmanipulation",
        "write", "strip",
        "delete", "remove"
    };
}
