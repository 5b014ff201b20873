/*
 * Describes the event with the identity strings "ListToLower" and "ToLower" to the editing layer,
 * and gives it one editable parameter: the name of a list variable. LoadActivityParametersDefault
 * builds a fresh parameter set in a fixed order: base defaults, then flow defaults, then the
 * templates and groups from the static ToLowerParametersIdeParameters helper.
 * LoadActivityParametersFromJson restores a saved activity. It maps the stored JSON onto
 * ToLowerParameters, lets the base class load its part, then writes the next-activity id and the
 * variable name into EventParameters entries looked up by key.
 */
using DataModels.Parameters;
using DataModels;
using CompoundDataModels.Parameters;
using System;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using System.Reflection.Emit;
using Parser;
using ListEvents.Trim;
using CompoundDataModels.EventIde;
using System.Diagnostics.SymbolStore;
using EventAuxiliaries;
using ListEvents.ToUpper;
using ListEvents.ToLower;

namespace ListEventsIde.ToLowerIde
{
    /// <summary>
    /// The parameter entries are not declared here; both load methods fill the inherited
    /// EventParameters and ParameterGroups collections.
    /// </summary>
    public class ToLowerParametersIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// Identity handed to InternalEventParameters: two name strings, an inline icon given as a
        /// base64 SVG data URI, and the labels "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ListToLower", "ToLower", @"data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGc+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTMyLjksMzQuNGgtMy43di0xLjlsMCwwYy0wLjgsMS41LTIuMSwyLjEtMy43LDIuMWMtMS4yLDAtMi4xLTAuNC0yLjktMWMtMC44LTAuNi0xLTEuNy0xLTIuNw0KCQljMC0yLjUsMS41LTMuNyw0LjQtNC4xbDMuMy0wLjRjMC0xLjUtMC44LTIuMS0yLjMtMi4xYy0xLjUsMC0yLjksMC40LTQuMSwxLjJ2LTIuOWMwLjYtMC4yLDEuMi0wLjYsMi4zLTAuOGMxLTAuMiwxLjktMC40LDIuNS0wLjQNCgkJYzMuNSwwLDUuNCwxLjksNS40LDUuNEMzMi45LDI2LjcsMzIuOSwzNC40LDMyLjksMzQuNHogTTI5LjMsMjkuNHYtMC44bC0yLjMsMC4yYy0xLjIsMC4yLTEuOSwwLjYtMS45LDEuN2MwLDAuNCwwLjIsMC44LDAuNCwxDQoJCWMwLjIsMC4yLDAuNiwwLjQsMS4yLDAuNGMwLjYsMCwxLjItMC4yLDEuNy0wLjhDMjguOSwzMC40LDI5LjMsMzAsMjkuMywyOS40eiIvPg0KPC9nPg0KPC9zdmc+DQo=", "BasicPackage", "Event");

        /// <summary>
        /// Files the event under the single collection "List".
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };
        /// <summary>
        /// Five tag strings; "case", "uppercase" and "lowercase" also appear in the ToUpper event's
        /// tags.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "tolower", "lower", "case", "uppercase", "lowercase" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
        {
            // The JSON is mapped first, but its values are applied only after the base load,
            // because LoadValuesFromJson writes into entries it finds in EventParameters by key.
            var parameters = JsonActivityParser.MapJsonToClass<ToLowerParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Whatever dualOut holds, the base always receives false and the flow defaults always get
        /// (true, false), so every instance starts with the same flow layout.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            // Passing this makes the event the parentEvent of its variable template; templates are
            // added before groups, whose leaves refer to them by name.
            EventParameters.AddRange(ToLowerParametersIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ToLowerParametersIdeParameters.Groups());
        }

        /// <summary>
        /// Keys must match the template names. "VariableName" is the name set in
        /// ToLowerParametersIdeParameters.Parameters, so renaming one side without the other breaks
        /// the lookup.
        /// </summary>
        private void LoadValuesFromJson(ToLowerParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }

    }

    /// <summary>
    /// Builds this event's parameter templates and their grouping; each call creates new
    /// collections, so every instance gets its own copies.
    /// </summary>
    public static class ToLowerParametersIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameterCollection = new ParameterTemplateCollection();

            // A single template: a variable picker keyed "VariableName", shown with
            // InputTypes.DropDownList2, with parentEvent passed through to it.
            var parameters = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable("VariableName", InputTypes.DropDownList2, null, "Introduzca el nombre de la variable de lista...", null, "String", parentEvent, null, true, new ParameterValidationParameters(true)),
            };

            parameterCollection.AddRange(parameters);

            return parameterCollection;
        }

        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();

            // One group, "Entry Data"; its only leaf links the "VariableName" key to the display
            // strings "Variable name" and "Name of the list variable".
            var group = new ParameterGroup("Entry Data", true);
            group.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            groups.Add(group);

            return groups;
        }
    }
}
