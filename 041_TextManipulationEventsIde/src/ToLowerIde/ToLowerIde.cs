/*
 * Describes the ToLower event as a ParentEventIde: a fixed identity record with an inline SVG
 * icon, a collection name and search tags, plus two ways to fill its parameters.
 * LoadActivityParametersDefault builds the parameter list and groups from ToLowerIdeParameters.
 * LoadActivityParametersFromJson maps a stored activity's JSON onto
 * TextManipulationEvents.ToLower.ToLowerParameters, runs the base load, then copies the
 * next-activity id, text and output into EventParameters by key.
 */
using EventAuxiliaries;
using DataModels;
using CompoundDataModels.Interfaces;
using Parser;
using DataModels.Parameters;
using CompoundDataModels.Parameters;


namespace TextManipulationEventsIde.ToLowerIde
{
    public class ToLowerIde : ParentEventIde
    {
        /// <summary>
        /// Identity record built from two "ToLower" strings, a base64 SVG data URI as the image,
        /// and the strings "BasicPackage" and "Event"; ToUpperIde and TrimIde build theirs the same
        /// way with their own names and icons.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "ToLower",
            "ToLower",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogIzMyNGE1ZTsKICAgICAgICBzdHJva2Utd2lkdGg6IC44cHg7CiAgICAgIH0KCiAgICAgIC5zdDAsIC5zdDEgewogICAgICAgIHN0cm9rZTogIzMyNGE1ZTsKICAgICAgICBzdHJva2UtbWl0ZXJsaW1pdDogMTA7CiAgICAgIH0KCiAgICAgIC5zdDEgewogICAgICAgIGZpbGw6IG5vbmU7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAycHg7CiAgICAgIH0KICAgIDwvc3R5bGU+CiAgPC9kZWZzPgogIDxnPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTYuOCwxMy45aDUuMmMuMiwwLC40LDAsLjUuMSwwLDAsLjEuMi4xLjNzMCwuMi0uMS4zYzAsMC0uMy4xLS41LjFoLTUuMnY2LjRjMCwuNi4yLDEsLjcsMS40LjQuNCwxLjEuNiwxLjkuNnMxLjMsMCwyLjEtLjNjLjgtLjIsMS4zLS40LDEuNy0uNy4xLDAsLjMtLjEuNC0uMXMuMiwwLC4zLjEuMS4yLjEuMywwLC4yLS4xLjNjLS4yLjItLjkuNS0xLjcuOC0uOS4zLTEuOC40LTIuNy40cy0yLS4zLTIuNi0uOGMtLjctLjUtMS0xLjItMS0yLjF2LTYuNGgtMS44Yy0uMiwwLS40LDAtLjUtLjEsMCwwLS4xLS4yLS4xLS4zczAtLjIuMS0uMy4zLS4xLjUtLjFoMS43di0yLjhjMC0uMiwwLS40LjEtLjUsMCwwLC4yLS4xLjMtLjFzLjMsMCwuMy4xYzAsMCwuMS4zLjEuNXYyLjhoMFoiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yMC43LDEzLjloNS4yYy4yLDAsLjQsMCwuNS4xLDAsMCwuMS4yLjEuM3MwLC4yLS4xLjMtLjMuMS0uNS4xaC01LjJ2Ni40YzAsLjYuMiwxLC43LDEuNC40LjQsMS4xLjYsMS45LjZzMS4zLDAsMi4xLS4zYy44LS4yLDEuMy0uNCwxLjctLjcuMSwwLC4zLS4xLjQtLjFzLjIsMCwuMy4xLjEuMi4xLjMsMCwuMi0uMS4zYy0uMi4yLS45LjUtMS43LjgtLjkuMy0xLjguNC0yLjcuNHMtMi0uMy0yLjYtLjhjLS43LS41LTEtMS4yLTEtMi4xdi02LjRoLTEuN2MtLjIsMC0uNCwwLS41LS4xLDAsMC0uMS0uMi0uMS0uM3MwLS4yLjEtLjNjMCwwLC4zLS4xLjUtLjFoMS43di0yLjhjMC0uMiwwLS40LjEtLjVzLjItLjEuMy0uMS4zLDAsLjMuMWMwLDAsLjEuMy4xLjV2Mi44aDBaIi8+CiAgPC9nPgogIDxyZWN0IGNsYXNzPSJzdDEiIHg9IjEiIHk9Ii45IiB3aWR0aD0iMjkuNiIgaGVpZ2h0PSIzMi40IiByeD0iMy4xIiByeT0iMy4xIi8+Cjwvc3ZnPg==",
            "BasicPackage",
            "Event"
        );

        /// <summary>
        /// Same single entry as in ToUpperIde and TrimIde, so all three events share the "Text
        /// Manipulation" collection.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "Text Manipulation"
        };

        /// <summary>
        /// Lower-case keywords; the first five are shared word for word with ToUpperIde and
        /// TrimIde, and the last four are specific to lowering case.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "string",
            "text",
            "manipulation",
            "textmanipulation",
            "write",
            "tolower",
            "lower",
            "lowercase",
            "case"
        };


        public override void LoadActivityParametersFromJson(
        BaseActivity activity,
        List<Variable> variables,
        List<IEventIde> activities)
        {
            // The JSON is mapped before the base load, so if this mapping throws, the base load
            // below never runs.
            var activityParameters = JsonActivityParser.MapJsonToClass<TextManipulationEvents.ToLower.ToLowerParameters>(activity.ActivityParameters); //Parameters from json

            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Runs after the base load, so the values taken from JSON are the last ones written
            // into EventParameters.
            LoadValuesFromJson(activityParameters);
        }

        /// <summary>
        /// The dualOut argument is not forwarded: the base default load always receives false, and
        /// the flow defaults always receive (true, false), unlike TrimIde, which passes true and
        /// (true, true).
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);

            base.LoadActivityFlowParametersDefault(true, false);

            // Appends the "Text" and "Output" templates after the base defaults; these names are
            // the keys LoadValuesFromJson later indexes.
            EventParameters.AddRange(ToLowerIdeParameters.Parameters(this));

            // Appends the "In" and "Out" groups, whose leaves refer to the same "Text" and
            // "Output" keys.
            ParameterGroups.AddRange(ToLowerIdeParameters.Groups());
        }

        private void LoadValuesFromJson(TextManipulationEvents.ToLower.ToLowerParameters parameters)
        {
            // Indexing by name needs each key to be present already; "Text" and "Output" come from
            // ToLowerIdeParameters.Parameters, while "IdNextActivityTrue" is not added anywhere in
            // this class.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
