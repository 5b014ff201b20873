/*
 * Describes the XML key-value update event for the editor: its identifier, title, icon, collection
 * and tags, and how its parameters are set up. The default setup combines the base flow parameters
 * with the three templates and two groups from XMLUpdateKeyValueIdeParameters. Loading from a
 * saved activity parses its JSON into XMLUpdateKeyValueParameters, runs the base load, and then
 * writes the document variable, key, new value and next-activity link into EventParameters by
 * name. The names read here must match the template names declared in
 * XMLUpdateKeyValueIdeParameters.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using CompoundDataModels.Parameters;

using XMLEvents.XMLUpdateKeyValue;

namespace XMLEventsIde.XMLUpdateKeyValueIde
{
    public class XMLUpdateKeyValueIde : ParentEventIde
    {
        /// <summary>
        /// Identifier, title, base64 SVG icon, package and kind. The identifier matches the
        /// XMLEvents.XMLUpdateKeyValue namespace from which the parameter class comes.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "XMLUpdateKeyValue",
            "Update key value",
            """data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbDogbm9uZTsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSIxLjYiIHk9IjIyLjQiIHdpZHRoPSIyOC4zIiBoZWlnaHQ9IjExLjIiLz4KICA8Zz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xMS40LDMyaC0xLjlsLTEuMy0yLjR2LS41aDB2LjJjMCwuMSwwLC4yLS4xLjNsLTEuMywyLjRoLTEuOWwyLjMtMy43LTIuMS0zLjZoMS45bDEuMSwyLjJzMCwuMi4xLjMsMCwuMi4xLjNoMHYtLjNzMC0uMi4xLS40bDEuMi0yLjJoMS44bC0yLjIsMy42LDIuMywzLjdoLS4xWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTIwLjYsMzJoLTEuNnYtNS45aDBjMCwuMiwwLC40LS4xLjZzMCwuMy0uMS40bC0xLjgsNWgtMS4zbC0xLjgtNXYtLjRjMC0uMiwwLS40LS4xLS42aDB2NmgtMS40di03LjNoMi4zbDEuNSw0LjRjMCwuMi4xLjMuMi41czAsLjMuMS41aDBjMC0uMiwwLS40LjEtLjVzMC0uMy4xLS40bDEuNS00LjRoMi4zdjcuMy0uMmgwWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTI2LjcsMzJoLTQuM3YtNy4zaDEuNnY2aDIuN3MwLDEuMywwLDEuM1oiLz4KICA8L2c+CiAgPGc+CiAgICA8Zz4KICAgICAgPHBhdGggaWQ9IlRyYXphZG9fMTQ0NSIgY2xhc3M9InN0MSIgZD0iTTIyLjYsMTIuNWMwLDQuMS0zLDYuOS02LjgsNi45cy01LjUtMS42LTYuMy00LjEiLz4KICAgICAgPGcgaWQ9ImFycm93LXVwIj4KICAgICAgICA8cGF0aCBpZD0iVHJhemFkb18xNDQ5IiBjbGFzcz0ic3QyIiBkPSJNMTEuNiwxNS40di0uMmgwYzAtLjEtMi43LTEuNS0yLjctMS41aC0uM2MwLC4xLS40LDMuMS0uNCwzLjEsMCwuMS4xLjIuMS4yaC4xbC43LS40czIuNS0xLjIsMi41LTEuMloiLz4KICAgICAgPC9nPgogICAgPC9nPgogICAgPGc+CiAgICAgIDxwYXRoIGlkPSJUcmF6YWRvXzE0NDUxIiBjbGFzcz0ic3QxIiBkPSJNOC43LDExLjNjMC00LjEsMy02LjksNi44LTYuOXM1LjUsMS42LDYuMyw0LjEiLz4KICAgICAgPGcgaWQ9ImFycm93LXVwMSI+CiAgICAgICAgPHBhdGggaWQ9IlRyYXphZG9fMTQ0OTEiIGNsYXNzPSJzdDIiIGQ9Ik0xOS44LDguNHYuMmgwYzAsLjEsMi43LDEuNSwyLjcsMS41aC4zYzAtLjEuNC0zLjEuNC0zLjF2LS4yaDBsLS43LjQtMi41LDEuMnMtLjIsMC0uMiwwWiIvPgogICAgICA8L2c+CiAgICA8L2c+CiAgPC9nPgogIDxyZWN0IGNsYXNzPSJzdDEiIHg9Ii45IiB5PSIxIiB3aWR0aD0iMjkuNiIgaGVpZ2h0PSIzMi40IiByeD0iMy4xIiByeT0iMy4xIi8+Cjwvc3ZnPg==""",
            "BasicPackage",
            "Event"
        );

        public IEnumerable<string> _Collections { get; set; } = [
            "XML"
        ];

        /// <summary>
        /// Lowercase search tags, including single words such as key and value.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = [
            "updatevalue",
            "value",
            "xml",
            "update",
            "key",
            "variable"
        ];
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is parsed before the base call. The result is held until the base load
            // finishes and is then applied.
            var json = JsonActivityParser.MapJsonToClass<XMLUpdateKeyValueParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Runs last, so values taken from the JSON override whatever the base load put in the
            // same entries.
            LoadValuesFromJson(json);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not forwarded; false is always passed. Matching this, only
            // the True next-activity link is restored below.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            // The templates are bound to this event as parent and appended after the base and flow
            // parameters.
            EventParameters.AddRange(XMLUpdateKeyValueIdeParameters.Parameters(this));
            ParameterGroups.AddRange(XMLUpdateKeyValueIdeParameters.Groups());
        }

        private void LoadValuesFromJson(XMLUpdateKeyValueParameters parameters)
        {
            // IdNextActivityTrue is not declared in XMLUpdateKeyValueIdeParameters, so this lookup
            // depends on the base flow setup having added it. The other three names must match the
            // templates exactly.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["DocumentVariableName"].UpdateValue(parameters.DocumentVariableName);
            EventParameters["Key"].UpdateValue(parameters.Key);
            EventParameters["KeyValue"].UpdateValue(parameters.KeyValue);
        }
    }
}
