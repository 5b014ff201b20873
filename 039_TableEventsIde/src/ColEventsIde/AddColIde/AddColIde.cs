using ColEvents.AddCol;
using DataModels;
using CompoundDataModels.Parameters;
using Parser;
using CompoundDataModels.Interfaces;
using EventAuxiliaries;
using DataModels.Parameters;

namespace TableEventsIde.ColEventsIde.AddColIde
{
    #region AddColIde

    ////// NOTA INFORMATIVA:
    // Un evento en la vista diseñador de actividades se define por un conjunto de parámetros y funciones dispuestos de forma adecuada
    // Este archivo se focaliza en mostrar los parámetros de los eventos en el Ide
    // Si se quiere observar la forma en la que se ejecutará el evento, ir a TableEvents/ColEvents y ver la carpeta/s correspondientes a todas las clases de tipo evento que pueda haber
    // Si se quiere observar la forma en la que el IDE guardará la información utilizando como base los parámetros definidos en este archivo, ir a script/ToJson y ver el archivo .cs correspondiente
    // Si se quiere modificar la página css relacionada con ámbitos visuales referentes a este evento del IDE, ir a script/TableEventsIdeCss
    // Si se quiere modificar la página css relacionada con ámbitos visuales referentes a este evento de una aplicación ya compilada, ir a wwwroot/css/appEventsCss
    public class AddColIde : ParentEventIde
    {
        /// <summary>
        /// Comandos necesarios de iniciación del objeto divididos por naturaleza de la información relacionada
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
                    "DataTableAddCol",
                    "Add column",
                    @"data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9IkdydXBvXzI3OV8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNjU5IDk2Mi4yMTYpIj4NCgk8ZyBpZD0iY29ycmVjdG9fMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDc1OSA4NDQuNjAzKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzZfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzA3LjktMTc1My44aC03LjJjLTEuOSwwLTMuNi0xLjYtMy42LTMuNnYtMzcuOWMwLTEuOSwxLjYtMy42LDMuNi0zLjZoNy4yDQoJCQljMS45LDAsMy42LDEuNiwzLjYsMy42djM3LjlDLTcwNC41LTE3NTUuNS03MDYtMTc1My44LTcwNy45LTE3NTMuOHogTS03MTUuMS0xNzk2LjRjLTAuNiwwLTEuMiwwLjYtMS4yLDEuMnYzNy45DQoJCQljMCwwLjYsMC42LDEuMiwxLjIsMS4yaDcuMmMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03MTUuMXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzN18xXyIgY2xhc3M9InN0MCIgZD0iTS03MzQtMTc1My44aC0xOC45Yy0xLjksMC0zLjYtMS42LTMuNi0zLjZ2LTM3LjljMC0xLjksMS42LTMuNiwzLjYtMy42aDE4LjkNCgkJCWMxLjksMCwzLjYsMS42LDMuNiwzLjZ2MzcuOUMtNzMwLjQtMTc1NS41LTczMi4xLTE3NTMuOC03MzQtMTc1My44eiBNLTc1Mi45LTE3OTYuNGMtMC42LDAtMS4yLDAuNi0xLjIsMS4ydjM3LjkNCgkJCWMwLDAuNiwwLjYsMS4yLDEuMiwxLjJoMTguOWMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03NTIuOXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzOF8xXyIgY2xhc3M9InN0MCIgZD0iTS03MDUuNy0xNzc1LjFoLTExLjhjLTAuNiwwLTEuMi0wLjYtMS4yLTEuMmMwLTAuNiwwLjYtMS4yLDEuMi0xLjJoMTEuOA0KCQkJYzAuNiwwLDEuMiwwLjYsMS4yLDEuMkMtNzA0LjUtMTc3NS43LTcwNC45LTE3NzUuMS03MDUuNy0xNzc1LjFMLTcwNS43LTE3NzUuMUwtNzA1LjctMTc3NS4xeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM5XzFfIiBjbGFzcz0ic3QwIiBkPSJNLTczMS42LTE3NzUuMWgtMjMuN2MtMC42LDAtMS4yLTAuNi0xLjItMS4yYzAtMC42LDAuNi0xLjIsMS4yLTEuMmgyMy43DQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4yQy03MzAuNC0xNzc1LjctNzMxLTE3NzUuMS03MzEuNi0xNzc1LjF6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NDBfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzQzLjUtMTc1My44Yy0wLjYsMC0xLjItMC42LTEuMi0xLjJ2LTQyLjZjMC0wLjYsMC42LTEuMiwxLjItMS4yDQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4ydjQyLjZDLTc0Mi4zLTE3NTQuNC03NDIuOC0xNzUzLjgtNzQzLjUtMTc1My44eiIvPg0KCTwvZz4NCjwvZz4NCjxnIGlkPSJhZGQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDE3LjE1MiAtMC4wMzMpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNjYxIiBjbGFzcz0ic3QwIiBkPSJNMjEuNiw1LjljMCwwLjctMC41LDEuMi0xLjIsMS4ybDAsMEgxN1YxMWMwLDAuNy0wLjcsMS4yLTEuMywxLjJjLTAuNywwLTEuMi0wLjUtMS4yLTEuMg0KCQlWNy4zaC0zLjNjLTAuNywwLTEuMy0wLjUtMS4zLTEuMnMwLjUtMS4zLDEuMi0xLjNjMCwwLDAsMCwwLjEsMGgzLjNWMS40YzAtMC43LDAuNy0xLjIsMS4zLTEuMmMwLjcsMCwxLjIsMC41LDEuMiwxLjJ2My4zaDMuMw0KCQlDMjEuMSw0LjgsMjEuNiw1LjMsMjEuNiw1LjlMMjEuNiw1Ljl6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==",
                    "BasicPackage",
           "Event");

        /// <summary>
        /// Colección o colecciones a las que este objeto pertenece
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Tables", "Columns" };

        /// <summary>
        /// Los tags sirven de soporte para el buscador, se propone un campo por idioma
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "col", "column", "add", "addcolumn" };

        /// <summary>
        /// La función LoadActivityParametersFromJson se llama desde el menú principal para cargar los parámetros guardados en el JSON de la aplicación
        /// </summary>
        /// <param name="activity">Global application activities</param>
        /// <param name="variables">Global application variables</param>
        /// <param name="activities">Global application complex variables</param>
        public override void LoadActivityParametersFromJson(
            BaseActivity activity,
            List<Variable> variables,
            List<IEventIde> activities)
        {
            AddColParameters ActivityParameters = JsonActivityParser.MapJsonToClass<AddColParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(ActivityParameters);
        }

        /// <summary>
        /// La función LoadActivityParametersDefault se encarga de cargar los parámetros por defecto del evento, si se requiere añadir o modificar la composición de los parámetros de entrada/salida del evento, hacerlo aquí
        /// </summary>
        /// <param name="dualOut">Determina si el evento dispone de flujo de progreso doble</param>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault(dualOut: false);
            EventParameters.AddRange(collection: AddColIdeParameters.Parameters(parentEvent: this));
            ParameterGroups.AddRange(collection: AddColIdeParameters.Groups());
        }

        #region HelpFunctionRegion

        /// <summary>
        /// The function LoadValuesFromJson is responsible for converting the classes containing the activity parameters to the variable list that appears in the IDE
        /// </summary>
        /// <param name="parameters"><c>AddColParameters</c> class containing the activity parameters extracted from the Json file by the parser</param>
        private void LoadValuesFromJson(AddColParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(newValue: parameters.IdNextActivityTrue);
            EventParameters["TableName"].UpdateValue(newValue: parameters.TableName);
            EventParameters["ColumnName"].UpdateValue(newValue: parameters.ColumnName);
            EventParameters["ColumnPosition"].UpdateValue(newValue: parameters.ColumnPosition);
            EventParameters["ColumnType"].UpdateValue(newValue: parameters.ColumnType);
        }

        #endregion

    }

    #endregion
}
