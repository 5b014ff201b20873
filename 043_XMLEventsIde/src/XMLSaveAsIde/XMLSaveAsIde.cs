/*
 * Describes the save-as XML event for the editor: its identifier, title, icon, collection and
 * search tags, and how its editable parameters are built and filled. LoadActivityParametersDefault
 * builds the parameter list. It starts from the base flow parameters and adds the templates and
 * groups from XMLSaveAsIdeParameters. LoadActivityParametersFromJson reads a stored activity's
 * JSON into XMLSaveAsParameters. LoadValuesFromJson then copies each value into the
 * EventParameters entry of the same name. Both paths work on the EventParameters and
 * ParameterGroups inherited from ParentEventIde, so the names used in LoadValuesFromJson must stay
 * in step with those in XMLSaveAsIdeParameters.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using CompoundDataModels.Parameters;

using XMLEvents.XMLSaveAs;

namespace XMLEventsIde.XMLSaveAsIde
{
    public class XMLSaveAsIde : ParentEventIde
    {
        /// <summary>
        /// Takes the identifier, display title, inline SVG icon as a base64 data URI, package name
        /// and kind, in that order. The identifier is the same text as the XMLEvents.XMLSaveAs
        /// namespace whose parameter class is parsed below.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "XMLSaveAs",
            "Save as",
            """data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCwgLnN0MSB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSwgLnN0MiwgLnN0MywgLnN0NCB7CiAgICAgICAgc3Ryb2tlOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxLCAuc3QzLCAuc3Q0IHsKICAgICAgICBzdHJva2UtbGluZWpvaW46IHJvdW5kOwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBzdHJva2UtbWl0ZXJsaW1pdDogMTA7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAycHg7CiAgICAgIH0KCiAgICAgIC5zdDIsIC5zdDMsIC5zdDQgewogICAgICAgIGZpbGw6IG5vbmU7CiAgICAgIH0KCiAgICAgIC5zdDMgewogICAgICAgIHN0cm9rZS1saW5lY2FwOiByb3VuZDsKICAgICAgfQoKICAgICAgLnN0NSB7CiAgICAgICAgZmlsbDogIzMyNGE1ZTsKICAgICAgfQogICAgPC9zdHlsZT4KICA8L2RlZnM+CiAgPHJlY3QgY2xhc3M9InN0NSIgeD0iMS42IiB5PSIyMi40IiB3aWR0aD0iMjguMyIgaGVpZ2h0PSIxMS4yIi8+CiAgPGc+CiAgICA8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMTEuNCwzMmgtMS45bC0xLjMtMi40di0uNWgwdi4yYzAsLjEsMCwuMi0uMS4zbC0xLjMsMi40aC0xLjlsMi4zLTMuNy0yLjEtMy42aDEuOWwxLjEsMi4yczAsLjIuMS4zLDAsLjIuMS4zaDB2LS4zczAtLjIuMS0uNGwxLjItMi4yaDEuOGwtMi4yLDMuNiwyLjMsMy43aC0uMVoiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yMC42LDMyaC0xLjZ2LTUuOWgwYzAsLjIsMCwuNC0uMS42czAsLjMtLjEuNGwtMS44LDVoLTEuM2wtMS44LTV2LS40YzAtLjIsMC0uNC0uMS0uNmgwdjZoLTEuNHYtNy4zaDIuM2wxLjUsNC40YzAsLjIuMS4zLjIuNXMwLC4zLjEuNWgwYzAtLjIsMC0uNC4xLS41czAtLjMuMS0uNGwxLjUtNC40aDIuM3Y3LjMtLjJoMFoiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yNi43LDMyaC00LjN2LTcuM2gxLjZ2NmgyLjdzMCwxLjMsMCwxLjNaIi8+CiAgPC9nPgogIDxnPgogICAgPHBhdGggY2xhc3M9InN0NCIgZD0iTTIyLjYsOC45djkuMmMwLC41LS40LjktLjkuOWgtMTJjLS41LDAtLjktLjQtLjktLjlWNi4yYzAtLjUuNC0uOS45LS45aDkuMnMzLjcsMy42LDMuNywzLjZaIi8+CiAgICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIxMS4zIiB5PSI1LjMiIHdpZHRoPSI2LjkiIGhlaWdodD0iNC42Ii8+CiAgICA8bGluZSBjbGFzcz0ic3QzIiB4MT0iMTciIHkxPSI4LjIiIHgyPSIxNyIgeTI9IjYiLz4KICAgIDxnPgogICAgICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIxMS4yIiB5PSIxMi4zIiB3aWR0aD0iOC44IiBoZWlnaHQ9IjYuMiIvPgogICAgICA8Zz4KICAgICAgICA8bGluZSBjbGFzcz0ic3QzIiB4MT0iMTIuNyIgeTE9IjE2LjkiIHgyPSIxOC41IiB5Mj0iMTYuOSIvPgogICAgICAgIDxsaW5lIGNsYXNzPSJzdDMiIHgxPSIxMi43IiB5MT0iMTUuMyIgeDI9IjE4LjUiIHkyPSIxNS4zIi8+CiAgICAgICAgPGxpbmUgY2xhc3M9InN0MyIgeDE9IjEyLjciIHkxPSIxMy44IiB4Mj0iMTguNSIgeTI9IjEzLjgiLz4KICAgICAgPC9nPgogICAgPC9nPgogIDwvZz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgo8L3N2Zz4=""",
            "BasicPackage",
            "Event"
        );

        /// <summary>
        /// Collection and lowercase search tags under which the event is listed.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = [
            "XML"
        ];

        public IEnumerable<string> _Tags { get; set; } = [
            "save",
            "xml",
            "saveas"
        ];
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Mapped into the runtime event's parameter class, so the property names read in
            // LoadValuesFromJson are those of XMLSaveAsParameters.
            var json = JsonActivityParser.MapJsonToClass<XMLSaveAsParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Runs after the base load, so any entry the base also set ends with the value taken
            // from this JSON.
            LoadValuesFromJson(json);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Whatever dualOut the caller passes, the base always gets false. In line with that,
            // only IdNextActivityTrue is restored from JSON.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            // Each call to XMLSaveAsIdeParameters builds new instances. The templates receive this
            // event as their parent.
            EventParameters.AddRange(XMLSaveAsIdeParameters.Parameters(this));
            ParameterGroups.AddRange(XMLSaveAsIdeParameters.Groups());
        }

        private void LoadValuesFromJson(XMLSaveAsParameters parameters)
        {
            // Entries are looked up by name. IdNextActivityTrue is not one of the
            // XMLSaveAsIdeParameters templates, so it is expected to exist already from the base
            // flow setup. For example, a stored Overwrite of true replaces the checkbox default of
            // false.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["DocumentVariableName"].UpdateValue(parameters.DocumentVariableName);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
            EventParameters["Overwrite"].UpdateValue(parameters.Overwrite);
        }
    }
}
