/*
 * Defines the Remove accent marks event: metadata and the two paths that fill its parameters.
 * LoadActivityParametersDefault stacks base defaults, flow defaults, and the Text and Output
 * templates from RemoveAccentMarksIdeParameters with their groups. LoadActivityParametersFromJson
 * parses RemoveAccentMarksParameters from the stored JSON, runs the base load, and then pushes the
 * parsed values into the named entries.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace TextManipulationEventsIde.RemoveAccentMarksIde
{
    public class RemoveAccentMarksIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// The first name string is a compact key and the second a spaced label. The icon is an
        /// inline base64 SVG data URI.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("RemoveAccentMarks", "Remove accent marks", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgIH0KCiAgICAgIC5zdDAsIC5zdDEsIC5zdDIgewogICAgICAgIHN0cm9rZS1taXRlcmxpbWl0OiAxMDsKICAgICAgfQoKICAgICAgLnN0MCwgLnN0MywgLnN0MiB7CiAgICAgICAgZmlsbDogIzMyNGE1ZTsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbDogbm9uZTsKICAgICAgICBzdHJva2Utd2lkdGg6IDJweDsKICAgICAgfQoKICAgICAgLnN0MiB7CiAgICAgICAgc3Ryb2tlOiAjZmZmOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMjYuOCw1LjciLz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGNsYXNzPSJzdDMiIGQ9Ik0yNy42LDguNWwtMTQuOSwxNy40aC03LjdMMTUuNyw4LjVoMTEuOFoiLz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSI0LjQiIHk9IjE2LjUiIHdpZHRoPSIyMi42IiBoZWlnaHQ9IjIuNSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMSAtNS45KSByb3RhdGUoNDUpIi8+Cjwvc3ZnPg==", "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Text Manipulation" };
        /// <summary>
        /// _Tags adds remove, delete and accent-related keywords to the shared text-manipulation
        /// set.
        /// </summary>
        public IEnumerable<string>? _Tags { get; set; } = new List<string>()
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "remove",
            "removeaccentmarks",
            "accent",
            "delete",
            "marks",
        };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The mapping targets RemoveAccentMarksParameters, whose property names pair
            // one-to-one with the entry keys used in LoadValuesFromJson.
            var parameters = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.RemoveAccentMarks.RemoveAccentMarksParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }


        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The base always gets dualOut false, so the caller's argument has no effect.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            // RemoveAccentMarksIdeParameters contributes only Text and Output. Every other entry
            // in EventParameters comes from the two base calls above.
            EventParameters.AddRange(RemoveAccentMarksIdeParameters.Parameters(this));
            ParameterGroups.AddRange(RemoveAccentMarksIdeParameters.Groups());

        }

        private void LoadValuesFromJson(TextManipulationEvents.RemoveAccentMarks.RemoveAccentMarksParameters parameters)
        {
            // IdNextActivityTrue is not among the templates from RemoveAccentMarksIdeParameters,
            // so this lookup depends on an entry with that exact name already being present.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
