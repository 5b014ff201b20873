/*
 * Describes, for the editor, the activity that reads one key from an XML file on disk. It holds
 * catalogue metadata, a collection, tags and the parameter setup. LoadActivityParametersDefault
 * calls the base setup with fixed flags and then appends the templates and groups built by
 * XMLReadKeyFileIdeParameters. LoadActivityParametersFromJson maps the stored JSON onto
 * XMLReadKeyFileParameters, runs the base load, and copies five stored fields into the parameters
 * of matching name. It has the same shape as the XML open activity, with Key added as the value to
 * look up.
 */
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using XMLEvents.XMLReadKeyFile;
using CompoundDataModels.Parameters;
using Parser;

namespace XMLEventsIde.XMLReadKeyFileIde
{
    public class XMLReadKeyFileIde : ParentEventIde
    {
        /// <summary>
        /// The identifier string is "XMLReadKeyDocumentFile", not the class name, so a search by
        /// class name will not find it. The description and icon are what the catalogue shows.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
                "XMLReadKeyDocumentFile",
                "Read key from xml file",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgZmlsbDogI2ZmZjsKICAgICAgfQoKICAgICAgLnN0MSB7CiAgICAgICAgZmlsbDogbm9uZTsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QyIiB4PSIxLjYiIHk9IjIyLjQiIHdpZHRoPSIyOC4zIiBoZWlnaHQ9IjExLjIiLz4KICA8Zz4KICAgIDxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xMS40LDMyaC0xLjlsLTEuMy0yLjR2LS41aDB2LjJjMCwuMSwwLC4yLS4xLjNsLTEuMywyLjRoLTEuOWwyLjMtMy43LTIuMS0zLjZoMS45bDEuMSwyLjJzMCwuMi4xLjMsMCwuMi4xLjNoMHYtLjNzMC0uMi4xLS40bDEuMi0yLjJoMS44bC0yLjIsMy42LDIuMywzLjdoLS4xWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTIwLjYsMzJoLTEuNnYtNS45aDBjMCwuMiwwLC40LS4xLjZzMCwuMy0uMS40bC0xLjgsNWgtMS4zbC0xLjgtNXYtLjRjMC0uMiwwLS40LS4xLS42aDB2NmgtMS40di03LjNoMi4zbDEuNSw0LjRjMCwuMi4xLjMuMi41czAsLjMuMS41aDBjMC0uMiwwLS40LjEtLjVzMC0uMy4xLS40bDEuNS00LjRoMi4zdjcuMy0uMmgwWiIvPgogICAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTI2LjcsMzJoLTQuM3YtNy4zaDEuNnY2aDIuN3MwLDEuMywwLDEuM1oiLz4KICA8L2c+CiAgPGc+CiAgICA8cGF0aCBjbGFzcz0ic3QyIiBkPSJNMTAuOSwxOS4xaC0yYy0uOS0uOS0xLjUtMi0xLjktMy4ycy0uNi0yLjQtLjYtMy44LjItMi42LjYtMy44LDEuMS0yLjMsMS45LTMuM2gyYy0uOCwxLjEtMS40LDIuMi0xLjgsMy40LS40LDEuMi0uNiwyLjQtLjYsMy43cy4yLDIuNS42LDMuN2MuNCwxLjIsMSwyLjMsMS44LDMuM1oiLz4KICAgIDxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0yMC4xLDguMWwtMi44LDQuMSwyLjgsNC4zaC0yLjhsLTEuMy0yLjNzLS4xLS4yLS4yLS4zLS4xLS4zLS4yLS40aDBjMCwuMSwwLC4yLS4xLjMsMCwuMS0uMS4zLS4yLjRsLTEuMywyLjNoLTIuOGwyLjgtNC4yLTIuNy00LjJoMi44bDEuMiwyLjRjMCwuMi4xLjMuMi40LDAsLjEuMS4yLjEuNGgwYzAtLjEuMS0uMy4yLS40LDAtLjEuMS0uMy4yLS40bDEuMy0yLjRoMi44WiIvPgogICAgPHBhdGggY2xhc3M9InN0MiIgZD0iTTIyLjUsMTkuMWgtMmMuOC0xLDEuNC0yLjEsMS44LTMuM3MuNi0yLjQuNi0zLjctLjItMi41LS42LTMuNy0xLTIuMy0xLjgtMy40aDJjLjksMSwxLjUsMi4xLDEuOSwzLjNzLjYsMi40LjYsMy44LS4yLDIuNi0uNywzLjhjLS40LDEuMi0xLjEsMi4yLTEuOSwzLjJoLjFaIi8+CiAgPC9nPgogIDxyZWN0IGNsYXNzPSJzdDEiIHg9Ii45IiB5PSIxIiB3aWR0aD0iMjkuNiIgaGVpZ2h0PSIzMi40IiByeD0iMy4xIiByeT0iMy4xIi8+Cjwvc3ZnPg==",
                "BasicPackage",
                "Event"
                );
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "XML" };
        /// <summary>
        /// The "file" tag sets this activity apart from the variable-based read-key activity, which
        /// carries "variable" instead.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "readkey", "xml", "read", "key", "file" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Deserialising comes first, so a JSON shape that does not fit
            // XMLReadKeyFileParameters is met before the base load runs. The typed values are
            // applied only after the base load finishes.
            XMLReadKeyFileParameters parameters = JsonActivityParser.MapJsonToClass<XMLReadKeyFileParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Whatever dualOut the caller passes, the base always receives false, and the flow
            // setup always receives (true, false).
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);

            // Appends Path, FileName, Key and OutputVariableName after the base parameters. The
            // group layout (In, Specific, Out) comes from the same helper class.
            EventParameters.AddRange(XMLReadKeyFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(XMLReadKeyFileIdeParameters.Groups());
        }

        private void LoadValuesFromJson(XMLReadKeyFileParameters parameters)
        {
            // Path, FileName, Key and OutputVariableName are created in
            // XMLReadKeyFileIdeParameters.Parameters. IdNextActivityTrue is not among those
            // templates, so it has to exist already from the base setup. Each string must match a
            // registered name exactly.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
            EventParameters["Key"].UpdateValue(parameters.Key);
            EventParameters["OutputVariableName"].UpdateValue(parameters.OutputVariableName);
        }
    }
}
