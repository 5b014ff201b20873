/*
 * Defines the editor model for a list clear step. It carries fixed identity, icon, collection and
 * tag metadata, and builds its editable parameters from ClearIdeParameters.
 * LoadActivityParametersDefault fills EventParameters and ParameterGroups.
 * LoadActivityParametersFromJson maps the saved JSON into ClearParameters, lets the base class
 * load its share, then copies the list-specific values over by key. GetBaseActivityFromParameters
 * goes the other way and passes the current parameter state to ActivitySerializer to build a
 * BaseActivity.
 */
using System.Collections.Generic;
using DataModels;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using ListEvents.Clear;
using Parser;

namespace ListEventsIde.ClearIde
{
    /// <summary>
    /// EventParameters, ParameterGroups, InternalParameters, Debug and VisualParameters are
    /// inherited from ParentEventIde. The primary constructor takes no arguments, so all parameter
    /// setup happens through the Load methods.
    /// </summary>
    public class ClearIde() : ParentEventIde
    {
        //VARIABLES
        public InternalEventParameters _InternalParameters { get; set; } =
            new("ListClear", "Clear",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGcgaWQ9ImJ4cy1lcmFzZXIiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC00LjgzNyAtNC44MjcpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNDg0IiBjbGFzcz0ic3QxIiBkPSJNMzQsMjYuOWwtMy45LDMuOWwtMy45LDRjLTAuNywwLjctMC43LDEuNywwLDIuM2wzLjUsMy41YzAuMiwwLjIsMC40LDAuMiwwLjYsMC4yaDkNCgkJYzAuNSwwLDAuOC0wLjQsMC44LTAuOGwwLDBjMC0wLjUtMC40LTAuOC0wLjgtMC44aC01bDUuOS01LjljMC43LTAuNywwLjctMS43LDAtMi4zbDAsMGwtNC4xLTQuMUMzNS43LDI2LjMsMzQuNiwyNi4zLDM0LDI2LjkNCgkJTDM0LDI2Ljl6IE0zMC42LDM5LjNMMjcuMywzNmwzLjktNGwwLjYtMC42bDQuMSw0LjFsLTMuNywzLjdsLTAuMSwwLjFIMzAuNnoiLz4NCjwvZz4NCjwvc3ZnPg0K",
                "BasicPackage", "Event");

        /// <summary>
        /// Collection names for this step; the single entry "List" is the same one ConcatIde uses.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = ["List"];

        /// <summary>
        /// Search tags; holds only "clear".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = ["clear"];

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped first, but its typed values are applied only after the base load,
            // so LoadValuesFromJson makes the last write for its keys.
            var parameters = JsonActivityParser.MapJsonToClass<ClearParameters>(activity.ActivityParameters);

            //Parameters
            base.LoadActivityParametersFromJson(activity, variables, activities);

            //Values
            LoadValuesFromJson(parameters);
        }

        //DEFAULTS
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            //Parameters
            base.LoadActivityParametersDefault(false);

            //Flow parameters
            base.LoadActivityFlowParametersDefault(true, false);

            //Activity parameters
            EventParameters.AddRange(ClearIdeParameters.Parameters(this));

            //Groups
            ParameterGroups.AddRange(ClearIdeParameters.Groups());
        }

        public BaseActivity GetBaseActivityFromParameters()
        {
            // Reads whatever EventParameters hold at call time, so edits made after loading are
            // included in the result.
            return ActivitySerializer.GetBaseActivityFromParameters(InternalParameters, EventParameters, ParameterGroups, Debug, VisualParameters);
        }

        /// <summary>
        /// Values are written by string key, so each key must match the name under which its
        /// parameter was registered; VariableName comes from ClearIdeParameters.Parameters.
        /// </summary>
        private void LoadValuesFromJson(ClearParameters parameters)
        {
            // Only the true-branch next-activity id is restored; this step reads back no
            // false-branch target.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }
    }
}
