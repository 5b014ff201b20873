/*
 * Describes the Substring text event to the editor: its identity, icon, collection and keywords,
 * its default parameters, and how saved values are reloaded from an activity's JSON. The defaults
 * are built with a single outgoing branch. SubstringIdeParameters supplies entries named "Text",
 * "Position", "SubstringLength" and "Output". LoadValuesFromJson fills each of these by name from
 * the parsed SubstringParameters after the base class has loaded the shared state.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Parser;
using TextManipulationEvents.Substring;

namespace TextManipulationEventsIde.SubstringIde;

public class SubstringIde : ParentEventIde
{
    /// <summary>
    /// Parse first, then the base load, then copy the Substring fields last, so these values are
    /// what the named entries hold when the method returns.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        var parameters = JsonActivityParser.MapJsonToClass<SubstringParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Always passes false, ignoring dualOut, so only the True next-activity entry exists for
        // this event.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(dualOut: false);
        // The four Substring templates are appended after the base and flow defaults. Their names
        // are the keys used in LoadValuesFromJson.
        EventParameters.AddRange(SubstringIdeParameters.Parameters(this));
        ParameterGroups.AddRange(SubstringIdeParameters.Groups());
    }

    private void LoadValuesFromJson(SubstringParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["Text"].UpdateValue(parameters.Text);
        // Position and SubstringLength are written the same way as the text fields. Any conversion
        // is left to UpdateValue.
        EventParameters["Position"].UpdateValue(parameters.Position);
        EventParameters["SubstringLength"].UpdateValue(parameters.SubstringLength);
        // Output holds the name of the variable that receives the result.
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    /// <summary>
    /// Identity handed to the IDE: internal and display name both "Substring", a base64 SVG data
    /// URI for the icon, then "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new("Substring", "Substring",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxnPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTkuMiw1LjN2MTAuMmgyLjJjLjIsMCwuNCwwLC41LDAsMCwwLDAsLjIsMCwuM3MwLC4yLS4yLjNjMCwwLS4yLDAtLjQsMGgtNS4yYy0uMiwwLS40LDAtLjUsMHMtLjEsMC0uMS0uMy4xLS4zLjEtLjNjMCwwLDAsMCwuNSwwaDIuMlY1LjNoLTMuNXYyLjljMCwuMiwwLC41LDAsLjUtLjEsMC0uMiwwLS4zLDAsMCwwLS4yLDAtLjMsMHMtLjEtLjMtLjEtLjV2LTMuOWg5LjZ2My45YzAsLjIsMCwuNCwwLC41cy0uMiwwLS4zLDAtLjIsMC0uMywwYzAsMCwwLDAsMC0uNXYtMi45aC0zLjhaIi8+CiAgICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNOS4yLDE5LjJ2MTAuMmgyLjJjLjIsMCwuNCwwLC41LDAsMCwwLDAsLjIsMCwuM3MwLC4yLS4yLjNjMCwwLS4yLDAtLjQsMGgtNS4yYy0uMiwwLS40LDAtLjUsMHMtLjEsMC0uMS0uMy4xLS4zLjEtLjNjMCwwLDAsMCwuNSwwaDIuMnYtMTAuMmgtMy41djIuOWMwLC4yLDAsLjUsMCwuNS0uMSwwLS4yLDAtLjMsMCwwLDAtLjIsMC0uMywwcy0uMS0uMy0uMS0uNXYtMy45aDkuNnYzLjljMCwuMiwwLC40LDAsLjVzLS4yLDAtLjMsMC0uMiwwLS4zLDBjMCwwLDAsMCwwLS41di0yLjloLTMuOFoiLz4KICA8L2c+CiAgPHBhdGggaWQ9IlRyYXphZG9fMTgiIGNsYXNzPSJzdDIiIGQ9Ik0yNS42LDIyLjloLTVsMi40LDIuNi0xLDEtNC4zLTQuMyw0LjMtNC4zLDEsMS0yLjQsMi42aDVjLjQsMCwuNy0uMy43LS43di04LjZjMC0uNC0uMy0uNy0uNy0uN2gtNy45di0xLjRoNy45YzEuMiwwLDIuMSwxLDIuMSwyLjF2OC42YzAsMS4yLTEsMi4xLTIuMSwyLjFaIi8+Cjwvc3ZnPg==",
            "BasicPackage", "Event");


    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Text Manipulation" };

    /// <summary>
    /// Lowercase keywords for the event: the shared text terms plus "substring".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "string", "text",
        "manipulation", "textmanipulation",
        "write", "substring"
    };
}
