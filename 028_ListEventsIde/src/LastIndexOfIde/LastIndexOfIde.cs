using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.LastIndexOf;
using CompoundDataModels.Parameters;

namespace ListEventsIde.LastIndexOfIde
{
    public class LastIndexOfIde : ParentEventIde
    {
        public LastIndexOfIde()
        {
        }

        #region Must be override.
        //Este método es necesario si quieres leer los datos desde un Json.
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            LastIndexOfParameters parameters = Parser.JsonActivityParser.MapJsonToClass<LastIndexOfParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        //Este método llena los parámetros de la actividad si no se ha pasado un Json.
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(LastIndexOfIdeParameters.Parameters(this));
            ParameterGroups.AddRange(LastIndexOfIdeParameters.Groups());
        }
        #endregion

        #region Las siguientes variables sólo aplican a las actividades que devuelven valores.
        //Este método se utiliza para aquellas actividades que necesiten leer los datos establecidos por el usuario, y devolverlos como valor de la actividad.
        private void LoadValuesFromJson(LastIndexOfParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Item"].UpdateValue(parameters.Item);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
        #endregion

        #region Variables obligatorias.
        //El ide de la actividad debe actualizar esto con el nombre y el nombre del paquete al que pertenece.
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters( "ListLastIndexOf", "LastIndexOf", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAzNiAzNiIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMzYgMzY7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojRUZDNTREO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRUZDNTREO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iNy41IiB5MT0iNy41IiB4Mj0iMzQuOCIgeTI9IjcuNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjEzLjQiIHgyPSIzNC44IiB5Mj0iMTMuNCIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjE5LjMiIHgyPSIzNC44IiB5Mj0iMTkuMyIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjcuNSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjE5LjMiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIyNS4xIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMTMuNiIgcj0iMiIvPg0KPGxpbmUgY2xhc3M9InN0MiIgeDE9IjcuNSIgeTE9IjMwLjkiIHgyPSIzNC44IiB5Mj0iMzAuOSIvPg0KPGNpcmNsZSBjbGFzcz0ic3QzIiBjeD0iMiIgY3k9IjMwLjkiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMzQuOCIgeTI9IjI1LjEiLz4NCjwvc3ZnPg0K", "BasicPackage", "Event");

        //If the activity should be in any other collection, just replace it.
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };

        public IEnumerable<string> _Tags { get; set; } = new List<string> { "last", "index", "lastindexof", "position" };
        #endregion
    }
}
