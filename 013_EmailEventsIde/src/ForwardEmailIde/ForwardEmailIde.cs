using System.Collections.Generic;
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using EmailEvents.ForwardEmail;
using EventAuxiliaries;
using DataModels;
using DataModels.Parameters;
using Parser;

namespace EmailEventsIde.ForwardEmailIde
{
    /// <summary>
    /// Representa una actividad de reenvío de email de alto nivel que encapsula los métodos necesarios
    /// para cargar y preparar los parámetros relevantes al entorno de desarrollo del evento.
    /// </summary>
    internal class ForwardEmailIde : ParentEventIde
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ForwardEmailIde"/>.
        /// </summary>
        public ForwardEmailIde() { }

        /// <summary>
        /// Obtiene o establece los parámetros internos relacionados con la actividad de reenvío de email.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("ForwardEmail", "[Mail] Forward email", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC41O30NCgkuc3Qxe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qye2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9ImVudmlhbmRvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgwLjM3NSAtMzIuMTMyKSI+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTQ4LjgsNDZIMzguNmMwLjEsMC42LDAuMSwxLjMsMC4xLDEuOWgxMC4xYzAuOSwwLDEuNiwwLjgsMS42LDEuN3YzLjVMMjYuMSw3MC4zTDEuOSw1My4xdi0zLjUNCgkJYzAtMC44LDAuNi0xLjYsMS42LTEuN2gxMWMtMC4yLTAuNi0wLjMtMS4zLTAuMy0xLjlIMy41Yy0xLjksMC4xLTMuNSwxLjgtMy40LDMuOHYyOS40QzAsODEsMS41LDgyLjcsMy41LDgyLjloNDUuMw0KCQljMS45LTAuMSwzLjUtMS44LDMuNC0zLjhWNDkuNkM1Mi4xLDQ3LjYsNTAuNyw0Niw0OC44LDQ2eiBNNTAuMiw1NS40djE3LjdsLTEyLjMtOC45TDUwLjIsNTUuNHogTTEuOSw1NS41bDEyLjMsOC44bC0xMi4zLDkNCgkJQzEuOSw3My4zLDEuOSw1NS41LDEuOSw1NS41eiBNNTAuMyw3OS4xYy0wLjEsMC45LTAuOCwxLjctMS42LDEuN0gzLjVjLTAuOSwwLTEuNi0wLjgtMS42LTEuN3YtMy41bDE0LTEwLjFsOS43LDcNCgkJYzAuMywwLjMsMC42LDAuMywxLDBsOS43LTdsMTQsMTAuMVY3OS4xeiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMjYuNSIgY3k9IjE0IiByPSIxMi4yIi8+DQo8ZyBpZD0ic2VuZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNSAtNC41MDEpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNzIyIiBjbGFzcz0ic3QyIiBkPSJNMzQuMSwxMkwzNC4xLDEybC0xNCw0LjVjLTAuMiwwLjEtMC40LDAuMy0wLjUsMC41Yy0wLjEsMC4zLDAsMC41LDAuMiwwLjdsMi4zLDIuNw0KCQljMC4yLDAuMywwLjYsMC40LDEsMC4ybDYuNS0zLjhjMC4xLDAsMC4xLDAsMC4yLDB2MC4xbC00LjgsNmMtMC4yLDAuMy0wLjIsMC43LDAsMWwyLjMsMi43YzAuMiwwLjIsMC40LDAuMywwLjcsMC4zDQoJCWMwLjEsMCwwLjMtMC4xLDAuNC0wLjJzMC4xLTAuMiwwLjItMC4ybDYuNy0xMy4xbDAsMGMwLjMtMC41LDAtMS4xLTAuNS0xLjRDMzQuNiwxMS45LDM0LjQsMTEuOSwzNC4xLDEyeiIvPg0KPC9nPg0KPC9zdmc+DQo=", "BasicPackage", "Event");

        /// <summary>
        /// Obtiene o establece la colección de colecciones asociadas con la actividad.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = ["Mail management", "Email"];

        /// <summary>
        /// Obtiene o establece la colección de etiquetas asociadas con la actividad.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = ["e-mail", "forward"];

        /// <summary>
        /// Reconstruye los campos de datos de la actividad a partir de un modelo de actividad en formato JSON.
        /// </summary>
        /// <param name="activity">El modelo de actividad en formato JSON.</param>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var parameters = JsonActivityParser.MapJsonToClass<ForwardEmailParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Carga los parámetros por defecto para la actividad.
        /// </summary>
        /// <param name="dualOut">Indica si se deben cargar parámetros para salida dual.</param>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ForwardEmailIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ForwardEmailIdeParameters.Groups());
        }

        /// <summary>
        /// Carga los valores de los parámetros del evento a partir de un objeto ForwardEmailParameters.
        /// </summary>
        /// <param name="parameters">Objeto con los parámetros del evento.</param>
        private void LoadValuesFromJson(ForwardEmailParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["SMTPHost"].UpdateValue(parameters.SMTPHost);
            EventParameters["SMTPPort"].UpdateValue(parameters.SMTPPort);
            EventParameters["User"].UpdateValue(parameters.User);
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["AccountVariableName"].UpdateValue(parameters.AccountVariableName);
            EventParameters["EmailToReply"].UpdateValue(parameters.EmailToReply);
            EventParameters["Body"].UpdateValue(parameters.Body);
        }
    }
}
