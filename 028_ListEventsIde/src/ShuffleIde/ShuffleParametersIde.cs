/*
 * Describes the list shuffle event to the editor. It follows the same path as the other list
 * events: fixed identity data, default parameters and groups from ShuffleParametersIdeParameters,
 * and restoration from a saved activity's JSON. When loading from JSON, the typed
 * ShuffleParameters are parsed first, the base load runs, and then "IdNextActivityTrue" and
 * "VariableName" are copied into EventParameters by key. Those keys must already exist there, or
 * the lookups will fail.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.ShuffleIde
{
    public class ShuffleParametersIde : ParentEventIde
    {
        /// <summary>
        /// Fixed identity for the shuffle event: two name strings, an icon as a base64 SVG data
        /// URI, and two descriptor strings, created per instance.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "ListShuffle",
            "Shuffle",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuMjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIxNy4yIiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIxNy4yIiB5Mj0iMTkuMyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjI0LjkiIHgyPSIxNy4yIiB5Mj0iMjQuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNiIgeTE9IjMwLjkiIHgyPSIzNC44IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjMwLjkiIHI9IjIiLz4NCjxnIGlkPSJzaHVmZmxlIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMyAtMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0ODkiIGNsYXNzPSJzdDIiIGQ9Ik0zNC43LDI0LjNsMi4xLDIuMkgzM2wtMi42LTQuMmwyLjUtNC4yaDMuOGwtMi4xLDIuMmwwLjgsMC45bDMuNS0zLjZsLTMuNS0zLjZsLTAuNywwLjYNCgkJbDIuMSwyLjJIMzNjLTAuNCwwLTAuOCwwLjItMSwwLjZsLTIuMiwzLjdsLTIuMi0zLjdjLTAuMi0wLjQtMC42LTAuNi0xLTAuNmgtMy43VjE4aDMuN2wyLjUsNC4ybC0yLjUsNC4yaC0zLjd2MS4yaDMuNw0KCQljMC40LDAsMC44LTAuMiwxLTAuNmwyLjItMy43bDIuMiwzLjdjMC4yLDAuNCwwLjYsMC42LDEsMC42aDMuOGwtMi4xLDIuMmwwLjgsMC45TDM5LDI3bC0zLjUtMy42TDM0LjcsMjQuM3oiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event"); 

        /// <summary>
        /// Collection names the event is filed under; only "List".
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>()
        {
            "List"
        };

        /// <summary>
        /// Tag strings for the event; it carries both "shuffle" and "random", so either word
        /// matches it.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>()
        {
            "shuffle",
            "random"
        };

        /// <summary>
        /// Parses activity.ActivityParameters into ShuffleParameters before calling the base load.
        /// The parsed values are applied afterwards, so they are the last writes to those keys in
        /// this call.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            var parameters = JsonActivityParser.MapJsonToClass<ListEvents.Shuffle.ShuffleParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }
        
        /// <summary>
        /// Passes false to the base regardless of dualOut, then adds flow defaults with (true,
        /// false). The event's own template and group are appended after both, so they follow the
        /// base entries in each collection.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            
            var eventParameters = ShuffleParametersIdeParameters.Parameters(this);
            EventParameters.AddRange(eventParameters);
            
            var eventGroup = ShuffleParametersIdeParameters.Groups();
            ParameterGroups.AddRange(eventGroup);
        }
        
        private void LoadValuesFromJson(ListEvents.Shuffle.ShuffleParameters parameters)
        {
            // The keys are matched by string. A renamed template would break these lookups, so any
            // rename has to be made here as well.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }
    }
}
