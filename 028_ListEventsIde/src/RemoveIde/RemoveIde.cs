/*
 * Sets up the parameters of the list Remove event, which takes a list variable name and an item.
 * RemoveIde fills its parameters either with defaults or from a stored activity's JSON, and
 * RemoveIdeParameters supplies the two templates and the single group it appends. A default load
 * lets the base class set up its own and flow parameters first, then adds VariableName, Item and
 * the Entry Data group. A JSON load maps the JSON to RemoveParameters, runs the base load, and
 * then copies three values into EventParameters by name.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.Remove;
using Parser;
using GlobalVariables;

namespace ListEventsIde.RemoveIde
{
    /// <summary>
    /// Event type whose own parameters are only VariableName and Item; it has no Method or Position
    /// choice.
    /// </summary>
    public class RemoveIde : ParentEventIde
    {
        #region Public Properties

        /// <summary>
        /// Each instance gets its own settings object with "ListRemove" and "Remove" as
        /// identifiers, an SVG image data URI, and the strings "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("ListRemove", "Remove",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMTQ3NUE7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIzNC44IiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIzNC44IiB5Mj0iMTkuMyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjI1LjEiIHgyPSIxNy45IiB5Mj0iMjUuMSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjMwLjkiIHgyPSIxOCIgeTI9IjMwLjkiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIzMC45IiByPSIyIi8+DQo8cGF0aCBpZD0iVHJhemFkb18xNDg1IiBjbGFzcz0ic3QyIiBkPSJNMjMuNiwyNGwwLjksMC45bC0yLjMsMi4zaDEyLjZ2MS4ySDIyLjJsMi4zLDIuM2wtMC45LDAuOWwtMy43LTMuN0wyMy42LDI0eiIvPg0KPC9zdmc+DQo=",
            "BasicPackage", "Event");

        /// <summary>
        /// Puts the event in the "List" collection.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };

        /// <summary>
        /// Tag words for this event.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "remove", "delete" };

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The base load runs before LoadValuesFromJson so that the named parameters the values are
        /// written into already exist.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The ! only silences the nullable warning; a null result would throw when
            // LoadValuesFromJson reads its properties.
            RemoveParameters parameters = JsonActivityParser.MapJsonToClass<RemoveParameters>(activity.ActivityParameters)!;

            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// The base and flow defaults go first, and the parameters and group of this event are
        /// appended after them.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Always passes false to the base, whatever dualOut the caller gives.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();

            //Add associated parameters
            base.EventParameters.AddRange(RemoveIdeParameters.Parameters(this));

            //Add associated groups
            base.ParameterGroups.AddRange(RemoveIdeParameters.Groups());
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Each lookup is by string name, so the names must match RemoveIdeParameters.Parameters;
        /// IdNextActivityTrue is not defined there and must already be present.
        /// </summary>
        private void LoadValuesFromJson(RemoveParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Item"].UpdateValue(parameters.Item);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Static factory that builds new template and group collections on each call.
    /// </summary>
    public static class RemoveIdeParameters
    {
        #region Public Methods

        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // VariableName is limited to the names of variable types whose AllowsList is true;
            // Item is an embedded-variable text input, and both get validation built with a single
            // true argument.
            return new ParameterTemplateCollection()
            {
               new ParameterTemplateVariable("VariableName",InputTypes.VariableName,null,"Introduzca el nombre de la variable de lista...",null,"String",
                    Globals.VariableTypes
                    .Where(v => v.AllowsList)
                    .Select(n => n.Name).ToList(),
                    parentEvent,null,true,new ParameterValidationParameters(true)),
                new ParameterTemplateEmbeddedVariable("Item",InputTypes.Text,null,"Elemento a eliminar en la lista...",
                parentEvent,new ParameterValidationParameters(true))

            };
        }

        /// <summary>
        /// Builds one "Entry Data" group whose leaf keys are the same strings as the template names
        /// in Parameters.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new ParameterGroupCollection();

            ParameterGroup parameterGroupEntryData = new ParameterGroup("Entry Data", true);
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("Item", "Item name", "Name of the item to remove", true, true));

            // The group is added only after its leaves are filled in, and the collection holds
            // just this group.
            parameterGroupCollection.Add(parameterGroupEntryData);

            return parameterGroupCollection;
        }

        #endregion Public Methods
    }
}
