/*
 * Describes the event with the identity strings "ListTrim" and "Trim" to the editing layer, with
 * two editable parameters: a list variable name and a trim type. LoadActivityParametersDefault
 * builds the set in this order: base defaults, flow defaults, then the templates and groups from
 * the static TrimParametersIdeParameters helper. LoadActivityParametersFromJson maps the stored
 * JSON onto TrimParameters, runs the base load, then copies three values into EventParameters by
 * key: the next-activity id, the variable name and the trim type.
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

namespace ListEventsIde.TrimIde
{
    /// <summary>
    /// Unlike the ToLower and ToUpper events, this one adds a second parameter, TrimType, to the
    /// inherited EventParameters and ParameterGroups.
    /// </summary>
    public class TrimParametersIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// Identity for InternalEventParameters: two name strings, an inline icon given as a base64
        /// SVG data URI, and the labels "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ListTrim", "Trim", @"data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSI3LjUiIHgyPSIzNC44IiB5Mj0iNy41Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMTMuNCIgeDI9IjM0LjgiIHkyPSIxMy40Ii8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMTkuMyIgeDI9IjM0LjgiIHkyPSIxOS4zIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMjUuMSIgeDI9IjE3LjkiIHkyPSIyNS4xIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iNy41IiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTkuMyIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjI1LjEiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxMy42IiByPSIyIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iMzAuOSIgeDI9IjE4IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjMwLjkiIHI9IjIiLz4NCjxnPg0KCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0yOS44LDMyLjhIMjd2LTEuNGwwLDBjLTAuNiwxLjEtMS42LDEuNi0yLjgsMS42Yy0wLjksMC0xLjYtMC4zLTIuMi0wLjhjLTAuNi0wLjUtMC44LTEuMy0wLjgtMi4xDQoJCWMwLTEuOSwxLjEtMi44LDMuMy0zLjJsMi41LTAuM2MwLTEuMS0wLjYtMS42LTEuNy0xLjZjLTEuMSwwLTIuMiwwLjMtMy4yLDAuOXYtMi4yYzAuNS0wLjIsMC45LTAuNSwxLjctMC42DQoJCWMwLjgtMC4yLDEuNC0wLjMsMS45LTAuM2MyLjcsMCw0LjEsMS40LDQuMSw0LjFDMjkuOCwyNywyOS44LDMyLjgsMjkuOCwzMi44eiBNMjcsMjguOXYtMC42bC0xLjcsMC4yYy0wLjksMC4yLTEuNCwwLjUtMS40LDEuMw0KCQljMCwwLjMsMC4yLDAuNiwwLjMsMC44czAuNSwwLjMsMC45LDAuM2MwLjUsMCwwLjktMC4yLDEuMy0wLjZDMjYuNywyOS43LDI3LDI5LjUsMjcsMjguOXoiLz4NCjwvZz4NCjxnIGlkPSJhZGQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDE3LjE1MiAtMC4wMzMpIj4NCgk8cGF0aCBjbGFzcz0ic3QyIiBkPSJNMTYuOSwyOS41aDFjMC4yLDAsMC4zLTAuMywwLjMtMC42YzAtMC41LTAuMi0wLjgtMC40LTAuOGgtMC41aC0wLjVoLTAuOGgtMWMtMC4xLDAtMC4xLDAtMC4xLDANCgkJYy0wLjIsMC0wLjMsMC4zLTAuMywwLjhjMCwwLjMsMC4yLDAuNiwwLjQsMC42aDFIMTYuOXoiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };
        /// <summary>
        /// One tag only, shared with no other event in these files.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "trim" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
        {
            // The JSON is mapped before the base load but applied after it, because
            // LoadValuesFromJson writes into entries it looks up in EventParameters by key.
            var parameters = JsonActivityParser.MapJsonToClass<TrimParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// The dualOut argument does not change anything: the base always gets false and the flow
        /// defaults always get (true, false).
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            // Passing this links the variable template to this event; templates go in before
            // groups because the group leaves refer to them by name.
            EventParameters.AddRange(TrimParametersIdeParameters.Parameters(this));
            ParameterGroups.AddRange(TrimParametersIdeParameters.Groups());
        }

        /// <summary>
        /// All three keys must match template names; "VariableName" and "TrimType" are set in
        /// TrimParametersIdeParameters.Parameters. For example, a new instance shows TrimType
        /// "Start &amp; End", and loading JSON that holds "End" overwrites it through UpdateValue.
        /// </summary>
        private void LoadValuesFromJson(TrimParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            // The saved TrimType is written as it stands; no check here limits it to the three
            // drop-down items.
            EventParameters["TrimType"].UpdateValue(parameters.TrimType);
        }

    }

    /// <summary>
    /// Each call builds new collections; the two templates here and the two leaves in Groups must
    /// use the same names.
    /// </summary>
    public static class TrimParametersIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameterCollection = new ParameterTemplateCollection();

            // Two templates: the list variable picker, and TrimType, a drop-down whose default
            // "Start & End" is also its first item.
            var parameters = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable("VariableName", InputTypes.DropDownList2, null, "Introduzca el nombre de la variable de lista...", null, "String", parentEvent, null, true, new ParameterValidationParameters(true)),
                new ParameterTemplate("TrimType",InputTypes.DropDownList2,"Start & End",null,false,null, null,new DropDownItem(new List<string> {"Start & End","Start","End"}),null),
            };

            // Templates are appended in declaration order: VariableName first, then TrimType.
            parameterCollection.AddRange(parameters);

            return parameterCollection;
        }

        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();

            // A single "Entry Data" group holds both leaves, added in the same order as the
            // templates.
            var group = new ParameterGroup("Entry Data", true);
            group.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            // Links the "TrimType" key to its display label and help text; the key must match the
            // template name exactly.
            group.ParameterLeaves.Add(new ParameterGroupLeaf("TrimType", "Trim type", "ExpandedType of trimming", true, true));
            groups.Add(group);

            return groups;
        }
    }
}
