/*
 * Defines the Length event: fixed metadata (names, icon, collection, tags) and two ways to fill
 * its EventParameters. LoadActivityParametersDefault builds the parameter set from base defaults
 * plus the templates and groups in LengthIdeParameters. LoadActivityParametersFromJson maps a
 * stored activity's JSON to LengthParameters, runs the base load, then copies the next-activity
 * id, Text and Output into entries of that set by name. The JSON path only works if the entry
 * names registered elsewhere match the keys used here.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace TextManipulationEventsIde.LengthIde
{
    public class LengthIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// Metadata handed to the base: two name strings, the icon as an inline base64 SVG data
        /// URI, and the strings BasicPackage and Event. Changing the icon means replacing the whole
        /// base64 payload.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("Length", "Length", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xNiw2LjN2MTAuMmgyLjJjLjIsMCwuNCwwLC41LDAsMCwwLDAsLjIsMCwuM3MwLC4yLS4yLjNjMCwwLS4yLDAtLjQsMGgtNS4yYy0uMiwwLS40LDAtLjUsMHMtLjEsMC0uMS0uMy4xLS4zLjEtLjNjMCwwLDAsMCwuNSwwaDIuMlY2LjNoLTMuNXYyLjljMCwuMiwwLC41LDAsLjUtLjEsMC0uMiwwLS4zLDAsMCwwLS4yLDAtLjMsMHMtLjEtLjMtLjEtLjV2LTMuOWg5LjZ2My45YzAsLjIsMCwuNCwwLC41cy0uMiwwLS4zLDAtLjIsMC0uMywwYzAsMCwwLDAsMC0uNXYtMi45aC0zLjhaIi8+CiAgPGcgaWQ9ImJ4LXJ1bGVyIj4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzE1IiBjbGFzcz0ic3QyIiBkPSJNMjUuMywxOS4zSDYuMWMtMS4zLDAtMi4zLDEtMi4zLDIuMnY2LjVjMCwxLjIsMSwyLjIsMi4zLDIuMmgxOS4xYzEuMywwLDIuMy0xLDIuMy0yLjJ2LTYuNWMwLTEuMi0xLTIuMi0yLjMtMi4yWk0yNS4zLDI4SDYuMXMwLDAtLjEsMGMwLDAsMCwwLDAsMHYtNi40czAsMCwuMSwwaDJ2My4yaDIuMnYtMy4yaDIuMnY0LjNoMi4ydi00LjNoMi4ydjMuMmgyLjJ2LTMuMmgyLjJ2NC4zaDIuMnYtNC4zaDJjMCwwLC4xLDAsLjEsMHY2LjRzMCwwLS4xLDBaIi8+CiAgPC9nPgo8L3N2Zz4=", "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Text Manipulation" };
        /// <summary>
        /// Unlike _Collections, _Tags is nullable. Its entries are lowercase keywords, including
        /// the joined form textmanipulation alongside its parts.
        /// </summary>
        public IEnumerable<string>? _Tags { get; set; } = new List<string>()
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "length",
        };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped before the base call, but the values are written only after it.
            // So within this method these UpdateValue calls are the last writes to those entries.
            var parameters = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.Length.LengthParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }


        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is ignored: the base always receives false, whatever the caller
            // passes.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            // Templates are appended after the base and flow defaults. Their names must match the
            // keys that LoadValuesFromJson looks up.
            EventParameters.AddRange(LengthIdeParameters.Parameters(this));
            ParameterGroups.AddRange(LengthIdeParameters.Groups());

        }

        private void LoadValuesFromJson(TextManipulationEvents.Length.LengthParameters parameters)
        {
            // Each mapped property goes into the entry of the same name through UpdateValue.
            // Renaming a template means changing its key string here too.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
