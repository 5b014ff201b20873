/*
 * Editor-side definition of the list split event, which takes a string, a delimiter and the name
 * of an output variable. SplitIde supplies the event's metadata and fills its parameters either
 * with defaults or from a saved activity's JSON. SplitIdeParameters builds the three parameter
 * templates and the two display groups that the default load appends. The names StringVariable,
 * Delimiter and Output tie the pieces together: the templates create entries under them, the group
 * leaves place them, and LoadValuesFromJson fills them from SplitParameters, so a rename has to be
 * made in all three places.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.Split;
using Parser;

namespace ListEventsIde.SplitIde
{
    /// <summary>
    /// Overrides only the two loading methods and relies on the inherited EventParameters and
    /// ParameterGroups collections.
    /// </summary>
    public class SplitIde: ParentEventIde
    {
        /// <summary>
        /// Hidden with new, not overridden, so it is only seen through a SplitIde reference; the
        /// icon is an SVG image embedded as a base64 data URI.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } =
            new("ListSplit", "Split",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxnPg0KCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0yNS45LDMzLjNoLTEuN2MtMS4zLTEuNS0yLTMuMy0yLTUuNmMwLTIuMSwwLjctMy45LDItNS42aDEuN2MtMS4zLDEuNy0xLjksMy42LTEuOSw1LjZTMjQuOCwzMS44LDI1LjksMzMuM3oNCgkJIi8+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTMxLjQsMzMuM2gtMS43YzEuMy0xLjcsMS45LTMuNCwxLjktNS42YzAtMi0wLjYtMy45LTEuOS01LjZoMS43YzEuMywxLjcsMiwzLjQsMiw1LjYNCgkJQzMzLjQsMzAsMzIuNywzMS45LDMxLjQsMzMuM3oiLz4NCjwvZz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPC9zdmc+DQo=",
                "BasicPackage", "Event");

        public new IEnumerable<string> _Collections { get; set; } = new List<string>() { "List" };
        /// <summary>
        /// Two tags, split and divide, so either word matches this event.
        /// </summary>
        public new IEnumerable<string> _Tags { get; set; } = new List<string>() { "split", "divide" };

        /// <summary>
        /// Parsing happens first and the split values are written after the base class has loaded
        /// its shared state, so they are applied last.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            SplitParameters parameters = JsonActivityParser.MapJsonToClass<SplitParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Unlike the sort event this passes false and calls the flow defaults with no arguments;
        /// the base entries come first and the split templates and groups are appended after them.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();
            EventParameters.AddRange(SplitIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SplitIdeParameters.Groups());
        }

        /// <summary>
        /// Besides the three split fields this fills IdNextActivityTrue, which SplitIdeParameters
        /// does not create, so that entry has to come from the base class's setup.
        /// </summary>
        private void LoadValuesFromJson(SplitParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["StringVariable"].UpdateValue(parameters.StringVariable);
            EventParameters["Delimiter"].UpdateValue(parameters.Delimiter);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }

    /// <summary>
    /// Stateless; each call builds new collections, so every event instance gets its own templates
    /// and groups.
    /// </summary>
    public static class SplitIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var collection = new ParameterTemplateCollection();
            // StringVariable and Delimiter are embedded-variable text inputs, while Output is a
            // variable input of type String; all three are marked required through their
            // validation settings.
            var parameters = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable("StringVariable", InputTypes.Text, null, "String a dividir...",
                    parentEvent, new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplateEmbeddedVariable("Delimiter", InputTypes.Text, null, "Delimitador de lista...",
                    parentEvent, new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplateVariable("Output", InputTypes.TextOrVar, null, "Introduzca el nombre de la variable de salida...", null, "String", parentEvent,
                    null, true, new ParameterValidationParameters(isRequired: true)),
            };

            collection.AddRange(parameters);

            return collection;
        }

        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();
            // Each leaf's first argument is a template name from Parameters, so the leaves only
            // arrange and label those templates; this group holds the two inputs.
            var general = new ParameterGroup("Entry Data", true);

            general.ParameterLeaves.Add(new ParameterGroupLeaf("StringVariable", "String to split",
                "String to split", true, true));
            general.ParameterLeaves.Add(new ParameterGroupLeaf("Delimiter", "Delimiter",
                "ExpandedType of delimiter", true, true));

            // A separate group holds the name of the variable that receives the result.
            var output = new ParameterGroup("Output", true);

            output.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output variable name",
                "Name of the output list variable", true, true));

            // Entry Data is added before Output, so the collection holds them in that order.
            groups.Add(general);
            groups.Add(output);

            return groups;
        }
    }
}
