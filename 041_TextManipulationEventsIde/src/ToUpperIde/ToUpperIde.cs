/*
 * Describes the ToUpper event as a ParentEventIde and mirrors ToLowerIde step for step. Only the
 * identity strings, the icon, the tags and the parameter types differ. Defaults come from
 * ToUpperIdeParameters. The JSON load maps onto TextManipulationEvents.ToUpper.ToUpperParameters,
 * runs the base load, and then writes the next-activity id, text and output by key.
 */
using EventAuxiliaries;
using DataModels;
using CompoundDataModels.Interfaces;
using Parser;
using DataModels.Parameters;
using CompoundDataModels.Parameters;


namespace TextManipulationEventsIde.ToUpperIde
{
    public class ToUpperIde : ParentEventIde
    {
        /// <summary>
        /// Identity record built from two "ToUpper" strings, a base64 SVG data URI as the image,
        /// and the strings "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "ToUpper",
            "ToUpper",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogIzMyNGE1ZTsKICAgICAgICBzdHJva2Utd2lkdGg6IC44cHg7CiAgICAgIH0KCiAgICAgIC5zdDAsIC5zdDEgewogICAgICAgIHN0cm9rZTogIzMyNGE1ZTsKICAgICAgICBzdHJva2UtbWl0ZXJsaW1pdDogMTA7CiAgICAgIH0KCiAgICAgIC5zdDEgewogICAgICAgIGZpbGw6IG5vbmU7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAycHg7CiAgICAgIH0KICAgIDwvc3R5bGU+CiAgPC9kZWZzPgogIDxnPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTkuNCwxMS43djExLjFoMi40Yy4yLDAsLjQsMCwuNS4xLDAsMCwuMS4yLjEuM3MwLC4yLS4xLjNjMCwwLS4zLjEtLjUuMWgtNS43Yy0uMiwwLS40LDAtLjUtLjFzMC0uMiwwLS4zLDAtLjMsMC0uM2MwLDAsLjMtLjEuNS0uMWgyLjR2LTExLjFoLTMuOHYzLjJjMCwuMiwwLC40LDAsLjVzLS4yLjEtLjMuMS0uMiwwLS4zLS4xLS4yLS4zLS4yLS41di00LjJoMTAuNHY0LjJjMCwuMiwwLC40LS4xLjVzLS4yLjEtLjMuMS0uMywwLS4zLS4xYzAsMC0uMS0uMy0uMS0uNXYtMy4yaC00WiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTIyLjksMTEuN3YxMS4xaDIuNGMuMiwwLC40LDAsLjUuMXMuMS4yLjEuMywwLC4yLS4xLjMtLjMuMS0uNS4xaC01LjdjLS4yLDAtLjQsMC0uNS0uMSwwLDAtLjEtLjItLjEtLjNzMC0uMy4xLS4zYzAsMCwuMy0uMS41LS4xaDIuNHYtMTEuMWgtMy44djMuMmMwLC4yLDAsLjQtLjEuNXMtLjIuMS0uMy4xLS4yLDAtLjMtLjEtLjEtLjMtLjEtLjV2LTQuMmgxMC40djQuMmMwLC4yLDAsLjQtLjEuNXMtLjIuMS0uMy4xLS4zLDAtLjMtLjEtLjEtLjMtLjEtLjV2LTMuMmgtNC4xWiIvPgogIDwvZz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgo8L3N2Zz4=",
            "BasicPackage",
            "Event"
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "Text Manipulation"
        };

        /// <summary>
        /// Lower-case keywords; only the last four differ from ToLowerIde's list, swapping the
        /// lowering terms for upper-case ones.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "toupper",
            "upper",
            "uppercase",
            "case"
        };


        public override void LoadActivityParametersFromJson(
        BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
        {
            // If mapping into ToUpperParameters throws, the base load and the value copy below
            // never run.
            var activityParameters = JsonActivityParser.MapJsonToClass<TextManipulationEvents.ToUpper.ToUpperParameters>(activity.ActivityParameters); //Parameters from json

            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Written after the base load, so these JSON values overwrite whatever the base load
            // left under the same keys.
            LoadValuesFromJson(activityParameters);
        }

        /// <summary>
        /// Ignores dualOut: the base default load always receives false and the flow defaults
        /// always receive (true, false), matching ToLowerIde.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);

            base.LoadActivityFlowParametersDefault(true, false);

            // Adds the "Text" and "Output" templates after the base entries; LoadValuesFromJson
            // depends on these exact names.
            EventParameters.AddRange(ToUpperIdeParameters.Parameters(this));

            ParameterGroups.AddRange(ToUpperIdeParameters.Groups());
        }

        private void LoadValuesFromJson(TextManipulationEvents.ToUpper.ToUpperParameters parameters)
        {
            // Each key must already be in EventParameters; "IdNextActivityTrue" is not created in
            // this class, while "Text" and "Output" come from ToUpperIdeParameters.Parameters.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
