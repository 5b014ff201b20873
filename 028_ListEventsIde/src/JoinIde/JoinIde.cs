using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using GlobalVariables;

namespace ListEventsIde.JoinIde
{
    public class JoinIde : ParentEventIde
    {
        public JoinIde()
        {
        }

        #region Must be override.
        //Este método es necesario si quieres leer los datos desde un Json.
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            ListEvents.Join.JoinParameters parameters = Parser.JsonActivityParser.MapJsonToClass<ListEvents.Join.JoinParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        //Este método llena los parámetros de la actividad si no se ha pasado un Json.
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(JoinIdeParameters.Parameters(this));
            ParameterGroups.AddRange(JoinIdeParameters.Groups());
        }
        #endregion

        #region Las siguientes variables sólo aplican a las actividades que devuelven valores.
        //Este método se utiliza para aquellas actividades que necesiten leer los datos establecidos por el usuario, y devolverlos como valor de la actividad.
        private void LoadValuesFromJson(ListEvents.Join.JoinParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Delimiter"].UpdateValue(parameters.Delimiter);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
        #endregion

        #region Variables obligatorias.
        //El ide de la actividad debe actualizar esto con el nombre y el nombre del paquete al que pertenece.
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ListJoin", "Join", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNiIgeDI9IjI4LjYiIHkyPSI3LjYiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMjguNiIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMjguNiIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNC45IiB4Mj0iMjguNiIgeTI9IjI0LjkiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNiIgeTE9IjMwLjkiIHgyPSIyOC42IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMzQiIGN5PSIxOS40IiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIzNCIgY3k9IjI1LjIiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjM0IiBjeT0iMzEiIHI9IjIiLz4NCjwvc3ZnPg0K", "BasicPackage", "Event");

        //If the activity should be in any other collection, just replace it.
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };

        public IEnumerable<string> _Tags { get; set; } = new List<string> { "join" };
        #endregion
    }
}
