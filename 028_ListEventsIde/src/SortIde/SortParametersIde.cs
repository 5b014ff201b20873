/*
 * Editor-side definition of the list sort event: it supplies the event's descriptive metadata and
 * fills its parameter set, either with defaults or from a saved activity's JSON. Loading from JSON
 * maps the stored parameters into SortParameters, lets the base class do its own loading, then
 * copies the next-activity id, variable name and reverse flag into the matching entries. The
 * templates and groups for the default set come from SortParametersIdeParameters.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.Sort;
using Parser;

namespace ListEventsIde.SortIde
{
    /// <summary>
    /// Overrides only the two loading methods; EventParameters and ParameterGroups, which both
    /// methods fill, are inherited from ParentEventIde.
    /// </summary>
    public class SortParametersIde: ParentEventIde
    {
        /// <summary>
        /// Declared with new, so it hides rather than overrides the base member: code reading
        /// _InternalParameters through a ParentEventIde reference gets the base value, not this
        /// one. The icon is an SVG image carried inline as a base64 data URI.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } =
            new("ListSort", "Sort",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuMjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIzNC44IiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIzNC44IiB5Mj0iMTkuMyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjI1LjEiIHgyPSIxNy45IiB5Mj0iMjUuMSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjMwLjkiIHgyPSIxOCIgeTI9IjMwLjkiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIzMC45IiByPSIyIi8+DQo8Zz4NCgk8cGF0aCBpZD0iVHJhemFkb18xNDg1IiBjbGFzcz0ic3QyIiBkPSJNMjEuNSwzMi4zbDAuOC0wLjhsMiwyVjIyLjFoMS4xdjExLjRsMi0ybDAuOCwwLjhsLTMuNCwzLjRMMjEuNSwzMi4zeiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0ODVfMV8iIGNsYXNzPSJzdDIiIGQ9Ik0zNS44LDI1LjVMMzUsMjYuM2wtMi0ydjExLjRoLTEuMVYyNC4zbC0yLDJMMjksMjUuNWwzLjQtMy40TDM1LjgsMjUuNXoiLz4NCjwvZz4NCjwvc3ZnPg0K",
                "BasicPackage", "Event");

        /// <summary>
        /// Also hidden with new, so the same base-reference rule applies; the event is filed under
        /// the List collection and matched by the single tag sort.
        /// </summary>
        public new IEnumerable<string> _Collections { get; set; } = new List<string>() { "List" };
        public new IEnumerable<string> _Tags { get; set; } = new List<string>() { "sort" };

        /// <summary>
        /// The JSON is mapped before the base call, but the values are written only after it, so
        /// LoadValuesFromJson updates the entries as the base class leaves them.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            SortParameters parameters = JsonActivityParser.MapJsonToClass<SortParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Passes true to both base calls whatever dualOut holds, then appends the sort templates
        /// and groups after the ones the base class added.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(SortParametersIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SortParametersIdeParameters.Groups());
        }

        /// <summary>
        /// Looks entries up by key, so IdNextActivityTrue, VariableName and Reverse must already be
        /// present in EventParameters when this runs.
        /// </summary>
        private void LoadValuesFromJson(SortParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Reverse"].UpdateValue(parameters.Reverse);
        }
    }
    
}
