/*
 * Defines the Remove event, which carries a text, a start position, an end position or length, and
 * an output variable. LoadActivityParametersDefault stacks base defaults, flow defaults, and the
 * RemoveIdeParameters templates and groups. LoadActivityParametersFromJson parses RemoveParameters
 * from the stored JSON, runs the base load, then writes six values into the entries of the same
 * names.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace TextManipulationEventsIde.RemoveIde
{
    public class RemoveIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// Metadata for the base: two name strings, an inline base64 SVG data URI for the icon,
        /// then BasicPackage and Event.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("Remove", "Remove", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMTYuMiw3Ljl2MTloNC4xYy4zLDAsLjcsMCwuOS4yLDAsMCwuMi4zLjIuNXMtLjIuNC0uNC42YzAsMC0uMy4xLS43LjFoLTkuN2MtLjMsMC0uNywwLS45LS4ycy0uMi0uMi0uMi0uNS4yLS41LjItLjVjMCwwLDAtLjEuOS0uMmg0LjFWNy45aC02LjV2NS41YzAsLjMsMCwuOC0uMS45LS4yLjEtLjQuMi0uNS4yLS4yLDAtLjMsMC0uNS0uMnMtLjItLjYtLjItLjl2LTcuMmgxNy44djcuMmMwLC4zLDAsLjctLjIuOXMtLjMuMi0uNS4yLS4zLDAtLjUtLjJjMCwwLDAtLjEtLjItLjl2LTUuNWgtN1oiLz4KICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMjYuOCw1LjciLz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxnIGlkPSJieHMtZXJhc2VyIj4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzE3IiBjbGFzcz0ic3QyIiBkPSJNMjQuMywxNi43bC0yLjEsMi4xLTIuMSwyLjJjLS4zLjMtLjMuOSwwLDEuM2wxLjksMS45YzAsMCwuMi4xLjMuMWg1LjR2LS45aC0zLjFsMy4yLTMuMmMuMy0uMy4zLS45LDAtMS4zaDBsLTIuMi0yLjJjLS4zLS4zLS45LS4zLTEuMywwaDBaTTIyLjUsMjMuNWwtMS44LTEuOCwyLjEtMi4yLjMtLjMsMi4yLDIuMi0yLjEsMi4xaC0uOVoiLz4KICA8L2c+Cjwvc3ZnPg==", "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Text Manipulation" };
        /// <summary>
        /// _Tags may be null by type, though it is initialised here with seven keywords.
        /// </summary>
        public IEnumerable<string>? _Tags { get; set; } = new List<string>()
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "remove",
            "delete",
        };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Parsing happens before the base load, and the parsed values are applied after it.
            var parameters = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.Remove.RemoveParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }


        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // dualOut is overridden to false regardless of the argument.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            // RemoveIdeParameters adds Text, StartPosition, EndPosition, Length and Output. All
            // five are looked up by those exact strings in LoadValuesFromJson.
            EventParameters.AddRange(RemoveIdeParameters.Parameters(this));
            ParameterGroups.AddRange(RemoveIdeParameters.Groups());

        }

        private void LoadValuesFromJson(TextManipulationEvents.Remove.RemoveParameters parameters)
        {
            // IdNextActivityTrue does not come from RemoveIdeParameters, so the entry must already
            // exist under that name before this runs.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["StartPosition"].UpdateValue(parameters.StartPosition);
            // EndPosition and Length are both copied even though validation treats them as a pair
            // of options. Whatever the JSON holds for each is stored as is.
            EventParameters["EndPosition"].UpdateValue(parameters.EndPosition);
            EventParameters["Length"].UpdateValue(parameters.Length);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
