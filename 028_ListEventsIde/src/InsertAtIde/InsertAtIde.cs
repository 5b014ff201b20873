/*
 * Describes the InsertAt list node for the editor and builds its parameters: a list variable name,
 * an item and a numeric position. InsertAtIde holds the node's identity, icon and tags, and fills
 * EventParameters either from defaults or from saved JSON. InsertAtIdeParameters supplies the
 * templates and the single "Entry Data" group, and the group leaves refer to the templates by the
 * same name strings. A new node needs LoadActivityParametersDefault before its parameters exist. A
 * saved node goes through LoadActivityParametersFromJson, which parses first, runs the base
 * loader, then copies four named values in.
 */
using CompoundDataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using ListEvents.InsertAt;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.InsertAtIde
{
    public class InsertAtIde : ParentEventIde
    {
        /// <summary>
        /// Positional arguments, each labelled by the inline comment above it; the image is an
        /// embedded SVG data URI.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
        // Class Id
        "ListInsertAt",
        // Name
        "InsertAt",
        // Image Name
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE2NjEiIGNsYXNzPSJzdDEiIGQ9Ik04LjcsMjhjMCwwLjQtMC4zLDAuNi0wLjYsMC42bDAsMEg2LjJ2Mi4yYzAsMC40LTAuNCwwLjYtMC43LDAuNlM0LjksMzEsNC45LDMwLjh2LTJIMw0KCQljLTAuNCwwLTAuNy0wLjMtMC43LTAuNmMwLTAuNCwwLjMtMC43LDAuNi0wLjdjMCwwLDAsMCwwLjEsMGgxLjl2LTEuOWMwLTAuNCwwLjQtMC42LDAuNy0wLjZzMC42LDAuMywwLjYsMC42djEuOWgxLjkNCgkJQzguNiwyNy4zLDguNywyNy41LDguNywyOEw4LjcsMjh6Ii8+DQo8L2c+DQo8ZyBpZD0iYngtY3VycmVudC1sb2NhdGlvbiIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTQgLTQpIj4NCgk8Y2lyY2xlIGlkPSJFbGlwc2VfNDY2IiBjbGFzcz0ic3QxIiBjeD0iMzUuOSIgY3k9IjMxLjkiIHI9IjEuNiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0OTAiIGNsYXNzPSJzdDEiIGQ9Ik0zNi40LDI4Ljh2LTAuOWgtMC43djAuOWMtMS41LDAuMS0yLjYsMS4zLTIuOCwyLjhIMzJ2MC43aDAuOWMwLjEsMS41LDEuMywyLjYsMi44LDIuOHYwLjkNCgkJaDAuN3YtMC45YzEuNS0wLjEsMi42LTEuMywyLjgtMi44SDQwdi0wLjdoLTAuOUMzOC44LDMwLjEsMzcuOCwyOC45LDM2LjQsMjguOHogTTM1LjksMzQuMmMtMS4zLDAtMi4zLTEtMi4zLTIuM3MxLTIuMywyLjMtMi4zDQoJCXMyLjMsMSwyLjMsMi4zUzM3LjIsMzQuMiwzNS45LDM0LjJ6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==",
        // Image Category
        "BasicPackage",
        // Node Type
        "Event"
        );
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };
        public IEnumerable<string> _Tags { get; set; } = new List<string> 
        { 
            "insert",
            "insertat",
            "position"
        };
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Parsed into the typed InsertAtParameters before the base loader runs, but applied
            // after it, so these values are the last ones written.
            var activityParameters = JsonActivityParser.MapJsonToClass<InsertAtParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(activityParameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Passes false to the base default and true, false to the flow default, giving a
            // single outgoing flow; this matches LoadValuesFromJson setting only
            // IdNextActivityTrue, with no false branch.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);

            this.EventParameters.AddRange(InsertAtIdeParameters.Parameters(this));

            this.ParameterGroups.AddRange(InsertAtIdeParameters.Groups());
        }

        void LoadValuesFromJson(InsertAtParameters parameters)
        {
            // Lookups go by exact name, so entries named IdNextActivityTrue, VariableName, Item
            // and Position must already be in EventParameters; Item and Position come from the
            // templates built in InsertAtIdeParameters.Parameters.
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            this.EventParameters["Item"].UpdateValue(parameters.Item);
            this.EventParameters["Position"].UpdateValue(parameters.Position);
        }
    }

    /// <summary>
    /// Builds the parameter templates and the group layout for InsertAtIde; the names used here are
    /// the keys that InsertAtIde.LoadValuesFromJson looks up.
    /// </summary>
    public static class InsertAtIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // Names of every registered variable type whose AllowsList is true. For example, if
            // Globals.VariableTypes held types A (AllowsList true) and B (false), this would be
            // ["A"]. It is handed to the VariableName template as its list of allowed type names.
            List<string> listAllowedTypes = GlobalVariables.Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

            // VariableName is a variable template with text-only input and "String" type; Item and
            // Position are embedded-variable templates using Text and Numeric input. Each one is
            // built with ParameterValidationParameters(true).
            parameters.AddRange(new ParameterTemplate[]
            {

                new ParameterTemplateVariable(
                    name : "VariableName",
                    InputTypes.TextOnly,
                    defaultValue : null,
                    placeholder : "Introduzca el nombre de la variable de lista...",
                    null,
                    "String",
                    listAllowedTypes,
                    parentEvent : parentEvent,
                    null,
                    true,
                    new ParameterValidationParameters(true)
                ),

                new ParameterTemplateEmbeddedVariable(
                    name : "Item",
                    InputTypes.Text,
                    defaultValue : null,
                    placeholder : "Elemento a insertar en la lista...",
                    parentEvent : parentEvent,
                    new ParameterValidationParameters(true)
                ),

                new ParameterTemplateEmbeddedVariable(
                    name : "Position",
                    InputTypes.Numeric,
                    defaultValue : null,
                    placeholder : "Posición del elemento a insertar...",
                    parentEvent : parentEvent,
                    new ParameterValidationParameters(true)
                )
            });

            // A new collection is built on every call, so each event instance gets its own
            // templates bound to its own parentEvent.
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var parameterGroups = new ParameterGroupCollection();

            var entryDataGroup = new ParameterGroup("Entry Data", true);
            // The first argument of each leaf is the template name it points to and must match a
            // name in Parameters exactly; the next two are its label and description.
            entryDataGroup.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            entryDataGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Item", "Item name", "Name of the item to add", true, true));
            entryDataGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Position", "Position", "Position of the item to add", true, true));

            // Only one group is added, so all three inputs sit under "Entry Data" and this node
            // has no output group.
            parameterGroups.Add(entryDataGroup);

            return parameterGroups;
        }
    }
}
