/*
 * Sets up the parameters of the list RemoveAt event. RemoveAtIde fills them either with defaults
 * or from a stored activity's JSON, and RemoveAtIdeParameters supplies the templates and the
 * grouping it appends. A default load lets the base class set up its own and flow parameters
 * first, then adds the VariableName, Method and Position templates and one Entry Data group. A
 * JSON load maps the stored JSON to RemoveAtParameters, lets the base class load its part, and
 * then copies four values into EventParameters by name.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.RemoveAt;
using Parser;
using GlobalVariables;

namespace ListEventsIde.RemoveAtIde
{
    /// <summary>
    /// Event type whose own parameters are VariableName, Method and Position; everything else comes
    /// from ParentEventIde.
    /// </summary>
    public class RemoveAtIde : ParentEventIde
    {
        #region Public Properties

        /// <summary>
        /// Each instance gets its own settings object holding two identifier strings, an SVG image
        /// data URI and two further strings, "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("ListRemoveAt", "RemoveAt",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMTQ3NUE7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIxNy4yIiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIzNC44IiB5Mj0iMTkuMyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjI1LjEiIHgyPSIzNC44IiB5Mj0iMjUuMSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNiIgeTE9IjMwLjkiIHgyPSIzNC44IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjMwLjkiIHI9IjIiLz4NCjxwYXRoIGlkPSJUcmF6YWRvXzE0ODUiIGNsYXNzPSJzdDIiIGQ9Ik0yMy42LDkuNmwwLjksMC45bC0yLjMsMi4zaDEyLjZWMTRIMjIuMmwyLjMsMi4zbC0wLjksMC45bC0zLjctMy43TDIzLjYsOS42eiIvPg0KPC9zdmc+DQo=",
            "BasicPackage", "Event");

        /// <summary>
        /// Places this event in the "List" collection.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };

        /// <summary>
        /// Tag words attached to the event; "removeat" is what sets it apart from RemoveIde's tags.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "remove", "removeat", "delete" };

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The JSON is mapped before the base call, but values are written only after the base has
        /// loaded, so they land in the parameters the base set up.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The ! only silences the nullable warning; if mapping yields null, the property reads
            // in LoadValuesFromJson will throw.
            RemoveAtParameters parameters = JsonActivityParser.MapJsonToClass<RemoveAtParameters>(activity.ActivityParameters)!;

            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Order matters: base and flow parameters come first, then the templates and groups of
        /// this event are appended after them.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Always passes false to the base, whatever dualOut the caller gives.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();

            //Add associated parameters
            base.EventParameters.AddRange(RemoveAtIdeParameters.Parameters(this));

            //Add associated groups
            base.ParameterGroups.AddRange(RemoveAtIdeParameters.Groups());
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Looks up each parameter by its string name, so the names here must match those used in
        /// RemoveAtIdeParameters.Parameters; IdNextActivityTrue is not one of those templates and
        /// must already be present.
        /// </summary>
        private void LoadValuesFromJson(RemoveAtParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            // Method and Position are both copied even though either may be empty; the two
            // templates share a validation list naming both.
            EventParameters["Method"].UpdateValue(parameters.Method);
            EventParameters["Position"].UpdateValue(parameters.Position);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Static factory for the templates and groups of RemoveAt; each call builds new collections,
    /// so callers can append them without sharing instances.
    /// </summary>
    public static class RemoveAtIdeParameters
    {
        #region Public Methods

        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // VariableName offers only the names of variable types whose AllowsList is true.
            // Method is a drop-down with "", "First" and "Last". Method and Position both pass the
            // same list ["Method", "Position"] as the last validation argument.
            return new ParameterTemplateCollection()
            {
               new ParameterTemplateVariable("VariableName",InputTypes.VariableName,null,"Introduzca el nombre de la variable de lista...",null,"String",
                    Globals.VariableTypes
                    .Where(v => v.AllowsList)
                    .Select(n => n.Name).ToList(),
                    parentEvent,null,true,new ParameterValidationParameters(true)),

                   new ParameterTemplate("Method",InputTypes.VariableName,"",null,false,null,null,new DropDownItem(new List<string>{"","First","Last"}),new ParameterValidationParameters(false,false,null,null,null,null,null,null,null,new List<string>{ "Method", "Position" })),
                new ParameterTemplateEmbeddedVariable("Position",InputTypes.Text,null,"Posición del elemento a guardar...",
                parentEvent,new ParameterValidationParameters(false,false,null,null,null,null,null,null,null,new List<string>{ "Method", "Position" }))

            };
        }

        /// <summary>
        /// Builds one "Entry Data" group whose leaf keys repeat the template names from Parameters,
        /// so a rename has to be made in both places.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new ParameterGroupCollection();

            ParameterGroup parameterGroupEntryData = new ParameterGroup("Entry Data", true);
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("Method", "Method", "Method", true, true));
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("Position", "Position", "Position of the item to remove", true, true));

            // The collection holds just this one group.
            parameterGroupCollection.Add(parameterGroupEntryData);

            return parameterGroupCollection;
        }

        #endregion Public Methods
    }
}
