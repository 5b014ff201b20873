/*
 * Describes the Trim event as a ParentEventIde. It follows the ToLowerIde pattern, with one extra
 * "TrimType" value. Defaults come from TrimIdeParameters. The JSON load maps onto
 * TextManipulationEvents.Trim.TrimParameters, runs the base load, and copies the next-activity id,
 * text, trim type and output into EventParameters by key.
 */
using EventAuxiliaries;
using DataModels;
using CompoundDataModels.Interfaces;
using Parser;
using DataModels.Parameters;
using CompoundDataModels.Parameters;


namespace TextManipulationEventsIde.TrimIde
{
    public class TrimIde : ParentEventIde
    {
        /// <summary>
        /// Identity record built from two "Trim" strings, a base64 SVG data URI as the image, and
        /// the strings "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "Trim",
            "Trim",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMjYuOCw1LjciLz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxnPgogICAgPGcgaWQ9ImJ4cy1lcmFzZXIiPgogICAgICA8cGF0aCBpZD0iVHJhemFkb18xNyIgY2xhc3M9InN0MiIgZD0iTTE2LjQsMTEuM2wtMy41LDMuNS0zLjUsMy41Yy0uNi42LS42LDEuNSwwLDJsMy4xLDMuMWMuMS4xLjQuMi41LjJoOC43di0xLjVoLTUuMWw1LjItNS4yYy42LS42LjYtMS41LDAtMmgwbC0zLjYtMy42Yy0uNi0uNi0xLjUtLjYtMiwwaDBaTTEzLjQsMjIuMmwtMi45LTIuOSwzLjUtMy41LjYtLjYsMy42LDMuNi0zLjMsMy4zaC0xLjRaIi8+CiAgICA8L2c+CiAgICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIzLjgiIHk9IjguMSIgd2lkdGg9IjIzLjkiIGhlaWdodD0iMTguNCIgcng9IjIuNyIgcnk9IjIuNyIvPgogIDwvZz4KPC9zdmc+",
            "BasicPackage",
            "Event"
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "Text Manipulation"
        };

        /// <summary>
        /// Eight keywords; the first five match the case events, and the last three are specific to
        /// trimming.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "trim",
            "clean",
            "delete"
        };


        public override void LoadActivityParametersFromJson(
        BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
        {
            // Mapping comes first, so if it throws, neither the base load nor the value copy runs.
            var activityParameters = JsonActivityParser.MapJsonToClass<TextManipulationEvents.Trim.TrimParameters>(activity.ActivityParameters); //Parameters from json

            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Runs after the base load so the JSON values are the last ones written.
            LoadValuesFromJson(activityParameters);
        }

        /// <summary>
        /// The dualOut argument is ignored here too, but unlike the case events, true is passed to
        /// the base default load and (true, true) to the flow defaults.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);

            base.LoadActivityFlowParametersDefault(true, true);

            // Adds "Text", "TrimType" and "Output" after the base entries; all three names are
            // indexed by LoadValuesFromJson.
            EventParameters.AddRange(TrimIdeParameters.Parameters(this));

            ParameterGroups.AddRange(TrimIdeParameters.Groups());
        }

        private void LoadValuesFromJson(TextManipulationEvents.Trim.TrimParameters parameters)
        {
            // Every key must already exist; "Text", "TrimType" and "Output" come from
            // TrimIdeParameters.Parameters, and "IdNextActivityTrue" is not added in this class.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            // TrimType is copied as given from JSON, with no check here against the three
            // drop-down choices.
            EventParameters["TrimType"].UpdateValue(parameters.TrimType);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
