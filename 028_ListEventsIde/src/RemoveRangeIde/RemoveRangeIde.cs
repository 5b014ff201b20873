/*
 * Describes the list remove-range event to the editor. It holds fixed identity data, builds its
 * default editable parameters and groups, and restores saved values from an activity's JSON. New
 * activities go through LoadActivityParametersDefault. Saved ones go through
 * LoadActivityParametersFromJson, which parses the typed parameters, runs the base load and then
 * copies four values into EventParameters by key. Those four keys must match the names under which
 * the parameter templates are registered, or the indexer lookups will not find them.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.RemoveRangeIde
{
    public class RemoveRangeIde : ParentEventIde
    {
        /// <summary>
        /// Fixed identity for this event: two name strings, an icon given as a base64 SVG data URI,
        /// and two further descriptor strings. Each instance builds its own copy through the
        /// property initializer.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "ListRemoveRange",
            "RemoveRange",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0xMi4xLDI4LjRoMi4xYzAuMywwLDAuNy0wLjMsMC43LTAuN2MwLTAuNS0wLjMtMC44LTAuOC0wLjhoLTFoLTFoLTEuNkg4LjNjLTAuMiwwLTAuMiwwLTAuMiwwDQoJCWMtMC4zLDAtMC43LDAuMy0wLjcsMC44YzAsMC4zLDAuMywwLjcsMC44LDAuN2gyLjFIMTIuMXoiLz4NCjwvZz4NCjxnPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4OTAiIGNsYXNzPSJzdDEiIGQ9Ik0yNS40LDMwLjRoLTJ2LTUuN2gydi0yaC0zLjl2OS42aDMuOEwyNS40LDMwLjRMMjUuNCwzMC40eiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4OTEiIGNsYXNzPSJzdDEiIGQ9Ik0zMi4xLDMyLjNoMy44di05LjZoLTMuOHYyaDJ2NS43aC0yVjMyLjN6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event");

        /// <summary>
        /// Collection names this event is filed under; here only "List". The setter lets callers
        /// replace the whole sequence.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>()
        {
            "List"
        };

        /// <summary>
        /// Lowercase tag strings attached to the event, covering the two words of the event name
        /// separately and joined.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>()
        {
            "remove", "range", "removerange"
        };

        /// <summary>
        /// Restores a saved activity. The JSON in activity.ActivityParameters is mapped to the
        /// typed RemoveRangeParameters before the base load runs. The values are copied only after
        /// the base load, so they are the last writes to those keys within this call.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            var parameters = JsonActivityParser.MapJsonToClass<ListEvents.RemoveRange.RemoveRangeParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }
        
        /// <summary>
        /// Builds the default parameter set. The base always receives false, whatever dualOut
        /// holds. Flow defaults are then added with (true, false), and only after that are this
        /// event's own templates and groups appended.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            
            var eventParameters = RemoveRangeIdeParameters.Parameters(this);
            EventParameters.AddRange(eventParameters);
            
            var eventGroup = RemoveRangeIdeParameters.Groups();
            ParameterGroups.AddRange(eventGroup);
        }
        
        private void LoadValuesFromJson(ListEvents.RemoveRange.RemoveRangeParameters parameters)
        {
            // Each indexer lookup needs its key to be present in EventParameters already. The four
            // updates touch different keys, so their order does not matter.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["RangeStart"].UpdateValue(parameters.RangeStart);
            EventParameters["RangeLength"].UpdateValue(parameters.RangeLength);
        }
    }
}
