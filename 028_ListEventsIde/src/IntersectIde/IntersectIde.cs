/*
 * Describes the Intersect list node for the editor, which takes two list variables and names an
 * output list variable. IntersectIde holds the node's identity, icon and tag, and fills
 * EventParameters from defaults or from saved JSON. IntersectIdeParameters builds three variable
 * templates that share one allowed-type list, plus an input group and an output group. For a saved
 * node, the JSON is parsed into IntersectParameters, the base loader runs, and then four values
 * are copied in by name.
 */
using CompoundDataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using ListEvents.Intersect;
using EventAuxiliaries;
using Parser;

namespace ListEventsIde.IntersectIde
{
    public class IntersectIde : ParentEventIde
    {
        /// <summary>
        /// Positional arguments, each labelled by the comment above it; the image argument is an
        /// embedded SVG data URI.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            // Class Id
            "ListIntersect", 
            // Name
            "Intersect", 
            // Image Name
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNC45IiB4Mj0iMjguNiIgeTI9IjI0LjkiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy42IiB5MT0iMzAuOSIgeDI9IjI4LjYiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMzQiIGN5PSIyNS4yIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIzNCIgY3k9IjMxIiByPSIyIi8+DQo8cGF0aCBpZD0iQXJyb3dfMV8iIGNsYXNzPSJzdDIiIGQ9Ik0xOC4zLDE1LjVjMC4zLTAuMywxLjMtMC4zLDEuNiwwYzAuMywwLjMsMC4zLDAuMywwLjMsMC43YzAsMC4zLDAsMC43LTAuMywwLjdsLTMuMywzLjYNCgljLTAuNywwLjctMS4zLDAuNy0xLjYsMGwtMy4zLTMuNmMtMC4zLTAuMy0wLjMtMSwwLTEuNmMwLjMtMC4zLDEtMC4zLDEuNiwwbDEuNiwxLjZ2LTAuM0MxNSw4LjUsMjEuMywyLDI4LjgsMmMwLjcsMCwxLDAuNywxLDENCglzLTAuNywxLTEsMWMtNi42LDAtMTEuNSw1LjYtMTEuNSwxMi4yTDE4LjMsMTUuNXoiLz4NCjwvc3ZnPg0K",
            // Image Category
            "BasicPackage", 
            // Node Type
            "Event"
            );

        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "intersect" };


        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Parsed before the base call but applied after it, so the saved values are written
            // last.
            var activityParameters = JsonActivityParser.MapJsonToClass<IntersectParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(activityParameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The same false / true, false pattern as InsertAtIde gives one outgoing flow, which
            // is why LoadValuesFromJson sets IdNextActivityTrue but no false branch.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);

            this.EventParameters.AddRange(IntersectIdeParameters.Parameters(this));

            this.ParameterGroups.AddRange(IntersectIdeParameters.Groups());
        }

        void LoadValuesFromJson(IntersectParameters parameters)
        {
            // Exact-name lookups: VariableName, VariableName2 and Output must match the template
            // names in IntersectIdeParameters.Parameters, and IdNextActivityTrue must already
            // exist.
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            this.EventParameters["VariableName2"].UpdateValue(parameters.VariableName2);
            this.EventParameters["Output"].UpdateValue(parameters.Output);
        }

    }

    /// <summary>
    /// Supplies the three variable templates and the two groups for IntersectIde; its name strings
    /// are the keys used when loading saved values.
    /// </summary>
    public static class IntersectIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // Type names whose AllowsList is true. The same list goes to all three templates, so
            // the output variable is given the same allowed types as the two inputs.
            List<string> listAllowedTypes = GlobalVariables.Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

            // All three templates are alike apart from name and placeholder: text-only input,
            // "String" type, the shared allowed-type list and validation built with true.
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

                new ParameterTemplateVariable(
                    name : "VariableName2",
                    InputTypes.TextOnly,
                    defaultValue : null,
                    placeholder : "Introduzca el nombre de la segunda variable de lista...",
                    null,
                    "String",
                    listAllowedTypes,
                    parentEvent : parentEvent,
                    null,
                    true,
                    new ParameterValidationParameters(true)
                ),

                new ParameterTemplateVariable(
                    name : "Output",
                    InputTypes.TextOnly,
                    defaultValue : null,
                    placeholder : "Introduzca el nombre de la variable de salida...",
                    null,
                    "String",
                    listAllowedTypes,
                    parentEvent : parentEvent,
                    null,
                    true,
                    new ParameterValidationParameters(true)
                )
            });

            // Returns a fresh collection on each call, bound to the parentEvent passed in.
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var parameterGroups = new ParameterGroupCollection();

            var entryDataGroup = new ParameterGroup("Entry Data", true);
            // Leaf names must match template names exactly; the second and third arguments are the
            // label and description.
            entryDataGroup.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            entryDataGroup.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName2", "Variable name 2", "Name of the second list variable", true, true));

            // The output variable gets its own group, unlike InsertAt, whose inputs share a single
            // group.
            var outputGroup = new ParameterGroup("Output", true);
            outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output variable name", "Name of the output list variable", true, true));

            // The groups are added in this order, entry data before output.
            parameterGroups.Add(entryDataGroup);
            parameterGroups.Add(outputGroup);

            return parameterGroups;
        }
    }
}
