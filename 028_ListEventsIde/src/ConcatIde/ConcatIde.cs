/*
 * Defines the editor model for a list concat step, which takes two list variables, a Duplicates
 * flag and an output list variable. For defaults, the base class adds its own parameters and flow
 * parameters first, then the four templates and two groups from ConcatIdeParameters are appended.
 * When a saved activity is loaded, its JSON is mapped into ConcatParameters and the base class
 * loads its part. LoadValuesFromJson then copies five values into EventParameters by key.
 */
using System.Collections.Generic;
using DataModels;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using ListEvents.Concat;
using Parser;

namespace ListEventsIde.ConcatIde
{
    /// <summary>
    /// Parameter storage comes from ParentEventIde; the parameterless primary constructor leaves
    /// EventParameters to be filled by one of the Load methods.
    /// </summary>
    public class ConcatIde() : ParentEventIde
    {
        //VARIABLES
        public InternalEventParameters _InternalParameters { get; set; } =
            new("ListConcat", "Concat",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAzNiAzNiIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMzYgMzY7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI0LjYiIHkxPSIxLjIiIHgyPSIyMS4xIiB5Mj0iMS4yIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNC42IiB5MT0iNC44IiB4Mj0iMjEuMSIgeTI9IjQuOCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjQuNiIgeTE9IjguNCIgeDI9IjIxLjEiIHkyPSI4LjQiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjEuMiIgY3k9IjEuMiIgcj0iMS4yIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxLjIiIGN5PSI4LjQiIHI9IjEuMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMS4yIiBjeT0iNC45IiByPSIxLjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSIxOC40IiB5MT0iMjcuNyIgeDI9IjM1IiB5Mj0iMjcuNyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjE4LjQiIHkxPSIzMS4zIiB4Mj0iMzQuOCIgeTI9IjMxLjMiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjE1IiBjeT0iMjcuNyIgcj0iMS4yIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxNSIgY3k9IjMxLjMiIHI9IjEuMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjE4LjQiIHkxPSIzNC44IiB4Mj0iMzUiIHkyPSIzNC44Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIxNSIgY3k9IjM0LjgiIHI9IjEuMiIvPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE2NjEiIGNsYXNzPSJzdDEiIGQ9Ik02LjgsMTYuN2MwLDAuOC0wLjYsMS4yLTEuMiwxLjJsMCwwSDJWMjJjMCwwLjgtMC44LDEuMi0xLjQsMS4ycy0xLjItMC42LTEuMi0xLjJ2LTMuOQ0KCQloLTMuNWMtMC44LDAtMS40LTAuNi0xLjQtMS4yYzAtMC44LDAuNi0xLjQsMS4yLTEuNGMwLDAsMCwwLDAuMiwwaDMuNXYtMy42YzAtMC44LDAuOC0xLjIsMS40LTEuMmMwLjYsMCwxLjIsMC42LDEuMiwxLjJ2My41aDMuNQ0KCQlDNi40LDE1LjQsNi44LDE2LDYuOCwxNi43TDYuOCwxNi43eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
                "BasicPackage", "Event");

        /// <summary>
        /// Uses the same "List" collection name as ClearIde.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = ["List"];

        /// <summary>
        /// Search tags; holds only "concat".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = ["concat"];

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Mapping happens before the base load, but the typed values are applied after it, so
            // they make the last write for their keys.
            var parameters = JsonActivityParser.MapJsonToClass<ConcatParameters>(activity.ActivityParameters);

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
            EventParameters.AddRange(ConcatIdeParameters.Parameters(this));

            //Groups
            ParameterGroups.AddRange(ConcatIdeParameters.Groups());
        }

        /// <summary>
        /// Keys must match the names registered in ConcatIdeParameters.Parameters, plus
        /// IdNextActivityTrue. Renaming a template needs the same rename here and in
        /// ConcatParameters.
        /// </summary>
        private void LoadValuesFromJson(ConcatParameters parameters)
        {
            // Only the true-branch next-activity id is restored, as in the clear step.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["VariableName2"].UpdateValue(parameters.VariableName2);
            // Duplicates holds the checkbox value from the template of the same name.
            EventParameters["Duplicates"].UpdateValue(parameters.Duplicates);
            // Output holds the name of the list variable meant to receive the result.
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
