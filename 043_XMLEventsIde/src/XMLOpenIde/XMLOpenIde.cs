/*
 * Describes the XML open activity for the editor. It holds a catalogue entry (identifier,
 * description, inline icon, package and kind), a collection and search tags, and the logic that
 * builds the activity's parameters. LoadActivityParametersDefault fills EventParameters and
 * ParameterGroups from XMLOpenIdeParameters. LoadActivityParametersFromJson restores a saved
 * activity by mapping its JSON onto XMLOpenParameters and writing each field into the parameter of
 * the same name. Because that restore works by name, the names it uses must match the ones the
 * default setup registers.
 */
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using XMLEvents.XMLOpen;
using Parser;

namespace XMLEventsIde.XMLOpenIde
{
    public class XMLOpenIde : ParentEventIde
    {
        /// <summary>
        /// Catalogue metadata: the identifier "XMLOpen", a display description, the icon as an SVG
        /// data URI, the package "BasicPackage" and the kind "Event". The other XML activities in
        /// this group use the same package and kind.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
                "XMLOpen",
                "Open xml document",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbDogbm9uZTsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSIxLjYiIHk9IjIyLjQiIHdpZHRoPSIyOC4zIiBoZWlnaHQ9IjExLjIiLz4KICA8Zz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xMS40LDMyaC0xLjlsLTEuMy0yLjR2LS41aDB2LjJjMCwuMSwwLC4yLS4xLjNsLTEuMywyLjRoLTEuOWwyLjMtMy43LTIuMS0zLjZoMS45bDEuMSwyLjJzMCwuMi4xLjMsMCwuMi4xLjNoMHYtLjNzMC0uMi4xLS40bDEuMi0yLjJoMS44bC0yLjIsMy42LDIuMywzLjdoLS4xWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTIwLjYsMzJoLTEuNnYtNS45aDBjMCwuMiwwLC40LS4xLjZzMCwuMy0uMS40bC0xLjgsNWgtMS4zbC0xLjgtNXYtLjRjMC0uMiwwLS40LS4xLS42aDB2NmgtMS40di03LjNoMi4zbDEuNSw0LjRjMCwuMi4xLjMuMi41czAsLjMuMS41aDBjMC0uMiwwLS40LjEtLjVzMC0uMy4xLS40bDEuNS00LjRoMi4zdjcuMy0uMmgwWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTI2LjcsMzJoLTQuM3YtNy4zaDEuNnY2aDIuN3MwLDEuMywwLDEuM1oiLz4KICA8L2c+CiAgPGcgaWQ9InJlaGFjZXItZmxlY2hhIj4KICAgIDxwYXRoIGlkPSJUcmF6YWRvXzE4ODQiIGNsYXNzPSJzdDIiIGQ9Ik0yNi4xLDEwLjNsLTguMSw2LjF2LTNjLTUuNS0uNy0xMSwxLjYtMTIuNyw3LjUsMC03LjUsNi4xLTExLjgsMTIuNy0xMy4xdi0zbDguMSw1LjZoMFoiLz4KICA8L2c+CiAgPHJlY3QgY2xhc3M9InN0MSIgeD0iLjkiIHk9IjEiIHdpZHRoPSIyOS42IiBoZWlnaHQ9IjMyLjQiIHJ4PSIzLjEiIHJ5PSIzLjEiLz4KPC9zdmc+",
                "BasicPackage",
                "Event"
                );
        /// <summary>
        /// Places the activity in the XML collection. The tags on the next line are the keywords it
        /// can be found by.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "XML" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "openxml", "xml", "open" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is turned into a typed XMLOpenParameters object before the base load runs.
            // LoadValuesFromJson then writes those typed values over the named parameters after
            // the base load is done.
            XMLOpenParameters parameters = JsonActivityParser.MapJsonToClass<XMLOpenParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The caller's dualOut is never forwarded: the base setup always receives false, and
            // the flow parameters are always set up with (true, false). The sibling XML activities
            // use the same flags.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);

            // The activity's own templates and groups are appended after whatever the two base
            // calls added, so they come last in each collection.
            EventParameters.AddRange(XMLOpenIdeParameters.Parameters(this));
            ParameterGroups.AddRange(XMLOpenIdeParameters.Groups());
        }

        private void LoadValuesFromJson(XMLOpenParameters parameters)
        {
            // Each lookup is by name, so renaming a template in XMLOpenIdeParameters means
            // changing the matching string here. Only these four fields are restored from the
            // saved JSON.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
            EventParameters["OutputVariableName"].UpdateValue(parameters.OutputVariableName);
        }
    }
}
