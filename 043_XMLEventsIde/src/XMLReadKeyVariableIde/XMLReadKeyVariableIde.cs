/*
 * Describes the activity that reads one key from an XML document already held in a variable,
 * rather than from a file. It carries the catalogue metadata and tags and builds its default
 * parameters through XMLReadKeyVariableIdeParameters. When a saved activity is loaded, it maps the
 * JSON onto XMLReadKeyVariableParameters and writes four stored fields back into the parameters of
 * matching name. Compared with the file-based variant, Path and FileName are replaced by
 * DocumentVariableName, so no file location is involved.
 */
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using XMLEvents.XMLReadKeyVariable;
using CompoundDataModels.Parameters;
using Parser;

namespace XMLEventsIde.XMLReadKeyVariableIde
{
    public class XMLReadKeyVariableIde : ParentEventIde
    {
        /// <summary>
        /// The identifier is "XMLReadKeyDocumentVariable", not the class name. The icon is an
        /// inline SVG data URI, the same way the other XML activities carry theirs.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
                "XMLReadKeyDocumentVariable",
                "Read key from xml variable",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzI5NDI1NztzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6I0ZGRkZGRjtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTEuNCwwYzAsNS4zLDMuNSw1LjEsNSw1LjFjMi40LDAsNC44LTEuNyw2LjktMS44YzIuNi0wLjEsNC45LDIuNSw0LjksNC45VjExIi8+DQo8cmVjdCB4PSIxLjQiIHk9IjExIiBjbGFzcz0ic3QwIiB3aWR0aD0iMzMuMyIgaGVpZ2h0PSIxOC41Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMS4zIiB5MT0iMTUuNyIgeDI9IjM0LjkiIHkyPSIxNS43Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMS41IiB5MT0iMjAuMyIgeDI9IjM1LjEiIHkyPSIyMC4zIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTguMSIgeTE9IjI5LjkiIHgyPSIxOC4xIiB5Mj0iMTYiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSIyMy42IiB5MT0iMjkuOSIgeDI9IjIzLjYiIHkyPSIxNiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjI5LjEiIHkxPSIyOS45IiB4Mj0iMjkuMSIgeTI9IjE2Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNyIgeTE9IjI5LjkiIHgyPSI3IiB5Mj0iMTYiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSIxMi41IiB5MT0iMjkuOSIgeDI9IjEyLjUiIHkyPSIxNiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEuNCIgeTE9IjI0LjkiIHgyPSIzMy42IiB5Mj0iMjQuOSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEuNSIgeTE9IjI5LjUiIHgyPSIzNS4xIiB5Mj0iMjkuNSIvPg0KPHBhdGggY2xhc3M9InN0MSIgZD0iTTI4LjQsMzAuNGMwLjEsMS4zLTAuOSwzLjMtMS40LDQuNWMtMC4xLDAuMy0wLjQsMC40LTAuNiwwLjRoLTcuMWMtMC40LDAtMC43LTAuMi0wLjktMC41bC0yLTMuNQ0KCWMtMC4yLTAuNC0wLjQtMC44LTAuNC0xLjJsLTAuNS00LjljMC0wLjIsMC4xLTAuMywwLjEtMC40YzAuMS0wLjEsMC4yLTAuMiwwLjQtMC4yYzAuNywwLDEuMywwLjUsMS40LDEuMmwwLjMsMi4xDQoJYzAuMSwwLjQsMC40LDAuNiwwLjgsMC42YzAuMi0wLjEsMC40LTAuMiwwLjUtMC4zYzAuMy0wLjQsMC41LTAuOSwwLjYtMS40di02LjhjMC0wLjUsMC40LTAuOCwwLjktMC44czAuOCwwLjQsMC44LDAuOHY1DQoJYzAsMC4yLDAuMiwwLjQsMC40LDAuNHMwLjQtMC4yLDAuNC0wLjRsMCwwdi03LjFjMC0wLjUsMC40LTAuOCwwLjktMC44czAuOCwwLjQsMC44LDAuOHY3LjRjMCwwLjIsMC4yLDAuNCwwLjQsMC40czAuNC0wLjIsMC40LTAuNA0KCWwwLDBjMC0wLjksMC01LjIsMC02YzAtMC41LDAuNC0wLjgsMC45LTAuOHMwLjgsMC40LDAuOCwwLjh2Ny4xYzAsMC4yLDAuMiwwLjQsMC40LDAuNHMwLjQtMC4yLDAuNC0wLjRsMCwwdi00LjYNCgljMC0wLjUsMC40LTAuOSwwLjktMC45YzAuMiwwLDAuNCwwLjEsMC42LDAuM2MwLjIsMC4yLDAuMywwLjQsMC4zLDAuNkwyOC40LDMwLjR6Ii8+DQo8L3N2Zz4NCg==",
                "BasicPackage",
                "Event"
                );
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "XML" };
        /// <summary>
        /// The "variable" tag sets this activity apart from the file-based read-key activity, which
        /// carries "file" instead.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "readkey", "xml", "read", "key", "variable" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is made into a typed object first, then the base load runs, and only then
            // are the typed values written into the named parameters.
            XMLReadKeyVariableParameters parameters = JsonActivityParser.MapJsonToClass<XMLReadKeyVariableParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Like its siblings, this ignores dualOut: the base always gets false, and the flow
            // setup always gets (true, false).
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);

            // Appends DocumentVariableName, Key and OutputVariableName, and their groups, after
            // whatever the base calls added.
            EventParameters.AddRange(XMLReadKeyVariableIdeParameters.Parameters(this));
            ParameterGroups.AddRange(XMLReadKeyVariableIdeParameters.Groups());
        }

        private void LoadValuesFromJson(XMLReadKeyVariableParameters parameters)
        {
            // DocumentVariableName, Key and OutputVariableName come from
            // XMLReadKeyVariableIdeParameters.Parameters. IdNextActivityTrue is not built there,
            // so it must already exist from the base setup. A renamed template must be renamed
            // here too.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["DocumentVariableName"].UpdateValue(parameters.DocumentVariableName);
            EventParameters["Key"].UpdateValue(parameters.Key);
            EventParameters["OutputVariableName"].UpdateValue(parameters.OutputVariableName);
        }
    }
}
