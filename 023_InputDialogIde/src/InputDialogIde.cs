/*
 * Sets up an Input Dialog activity for the editor. It builds the default parameter set and groups,
 * reloads saved values from an activity's JSON parameters, and turns the current parameters back
 * into a BaseActivity. The defaults come from InputDialogIdeParameters, whose template names are
 * the same keys that LoadValuesFromJson writes into EventParameters. The activity's identity,
 * collections and tags are properties set to fixed values.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using InputDialogEvents;
using Parser;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;

namespace InputDialogIde
{
    /// <summary>
    /// Adds to ParentEventIde the storing and restoring of two next-activity ids and an output
    /// variable's type and name.
    /// </summary>
    public class InputDialogIde : ParentEventIde
    {
        public RenderFragment AdvancedEditButton { get; set; }

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped before the base load runs, but its values are applied only after
            // it.
            var par = JsonActivityParser.MapJsonToClass<InputDialogParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            // Runs after the base load so the saved values land on top of whatever the base put
            // into EventParameters. Each key is looked up by name, so it must already be present
            // by this point.
            LoadValuesFromJson(par);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Both base calls get fixed true arguments, so the defaults are the same for any
            // dualOut value. The flow defaults are set up before the Input Dialog templates and
            // groups are appended.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);

            // Passes this instance so the output-variable template can refer back to its owning
            // event.
            EventParameters.AddRange(InputDialogIdeParameters.Parameters(this));
            ParameterGroups.AddRange(InputDialogIdeParameters.Groups());
        }

        public BaseActivity GetBaseActivityFromParameters()
        {
            // Hands the current internal, event, group, debug and visual parameters to
            // ActivitySerializer, so the result reflects the values they hold at call time.
            return ActivitySerializer.GetBaseActivityFromParameters(InternalParameters, EventParameters, ParameterGroups, Debug, VisualParameters);
        }

        private void LoadValuesFromJson(InputDialogParameters parameters)
        {
            // UpdateValue overwrites each default with the saved value. The last two keys match
            // templates created in InputDialogIdeParameters.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["OutputVariableType"].UpdateValue(parameters.OutputVariableType);
            EventParameters["OutputVariableName"].UpdateValue(parameters.OutputVariableName);
        }
        #region Properties

        /// <summary>
        /// Identity of the activity: internal name, display name, an SVG icon as a base64 data URI,
        /// then the package and kind labels.
        /// </summary>
        public  InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("InputDialog", "Input Dialog", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDF7ZmlsbDojMzI0QTVFO30NCgkuc3Qye2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6NDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGc+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUxLjQsMi41SDJjLTAuNCwwLTAuNiwwLjItMC42LDAuNnY0Ni4zQzEuMyw0OS44LDEuNSw1MCwyLDUwaDQ5LjRjMC40LDAsMC42LTAuMiwwLjYtMC42VjMuMw0KCQlDNTIsMi45LDUxLjgsMi41LDUxLjQsMi41eiBNNTAuOCwzLjl2OC4ySDIuNlYzLjlINTAuOHogTTIuNiw0OC44VjEzLjVoNDh2MzUuM0gyLjZ6Ii8+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTcuNSw5LjlDOC41LDkuOSw5LjQsOSw5LjQsOFM4LjUsNi4yLDcuNSw2LjJDNi40LDYuMiw1LjUsNyw1LjUsOFM2LjQsOS45LDcuNSw5Ljl6Ii8+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTEyLjQsOS45YzEuMSwwLDEuOS0wLjgsMS45LTEuOHMtMC45LTEuOC0xLjktMS44UzEwLjUsNywxMC41LDhTMTEuMiw5LjksMTIuNCw5Ljl6Ii8+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTE3LjIsOS45YzEuMSwwLDEuOS0wLjgsMS45LTEuOHMtMC45LTEuOC0xLjktMS44Yy0xLjEsMC0xLjksMC44LTEuOSwxLjhTMTYuMiw5LjksMTcuMiw5Ljl6Ii8+DQoJPGc+DQoJCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIyNi44IiB5MT0iMjEuNiIgeDI9IjI2LjgiIHkyPSI0MC43Ii8+DQoJCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxOS43IiB5MT0iMjIuMyIgeDI9IjMzLjciIHkyPSIyMi4zIi8+DQoJCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxOS43IiB5MT0iMzkuMSIgeDI9IjMzLjciIHkyPSIzOS4xIi8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=", "BasicPackage", "Event");

        public  IEnumerable<string> _Collections { get; set; } = new List<string> { "InputDialog" };

        public  IEnumerable<string> _Tags { get; set; } = new List<string> { "input", "dialog", "data" };
    #endregion Properties
    }
}
