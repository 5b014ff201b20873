/*
 * Describes the IndexOf list node for the editor: its fixed class id, name, icon, category, node
 * type, collection and search tags, and how its parameter set is built. A new node gets base
 * defaults with two outgoing flows, then the templates and groups supplied by
 * IndexOfIdeParameters. A saved node is rebuilt in three steps: its JSON is parsed into
 * IndexOfParameters, the base loader runs, and five named values are copied into EventParameters.
 */
using CompoundDataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using ListEvents.IndexOf;
using GlobalVariables;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.IndexOfIde
{
    public class IndexOfIde : ParentEventIde
    {
        /// <summary>
        /// The constructor arguments are positional and each is labelled by the inline comment
        /// before it; the image argument is an embedded SVG data URI rather than a file name.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
        // Class Id
        "ListIndexOf",
        // Name
        "IndexOf",
        // Image Name
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAzNiAzNiIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMzYgMzY7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiNFRkM1NEQ7c3Ryb2tlOiNFRkM1NEQ7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MntmaWxsOiNFRkM1NEQ7fQ0KCS5zdDN7ZmlsbDojMzI0QTVFO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MSIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIzNC44IiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MSIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIzNC44IiB5Mj0iMTkuMyIvPg0KPGNpcmNsZSBjbGFzcz0ic3QyIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QzIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MyIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDMiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MSIgeDE9IjcuNSIgeTE9IjMwLjkiIHgyPSIzNC44IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QzIiBjeD0iMiIgY3k9IjMwLjkiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDEiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMzQuOCIgeTI9IjI1LjEiLz4NCjwvc3ZnPg0K",
        // Image Category
        "BasicPackage",
        // Node Type
        "Event"
        );
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };
        /// <summary>
        /// Search keywords for this node, all lowercase; "position" is also used by InsertAtIde.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> 
        { 
            "index",
            "indexof",
            "position"
        };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is parsed here but applied only after the base loader has run, so the
            // values from LoadValuesFromJson are written last and win over anything the base call
            // set.
            var activityParameters = JsonActivityParser.MapJsonToClass<IndexOfParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(activityParameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Both base calls get true whatever dualOut holds; the second true in the flow call,
            // unlike the false used by InsertAtIde and IntersectIde, goes with IdNextActivityFalse
            // being filled in LoadValuesFromJson.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);

            this.EventParameters.AddRange(IndexOfIdeParameters.Parameters(this));

            this.ParameterGroups.AddRange(IndexOfIdeParameters.Groups());
        }

        void LoadValuesFromJson(IndexOfParameters parameters)
        {
            // Each lookup is by exact name, so an entry under each of these five names must
            // already be in EventParameters when this runs; renaming a template without changing
            // these strings breaks loading.
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            this.EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            this.EventParameters["Item"].UpdateValue(parameters.Item);
            this.EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }
}
