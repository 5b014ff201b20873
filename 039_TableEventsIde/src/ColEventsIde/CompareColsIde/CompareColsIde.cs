/*
 * Describes a column comparison event for the activity designer: which parameters it shows, how
 * they are grouped, and an extra assistant button. A new event gets its state from
 * LoadActivityParametersDefault, which sets up two outgoing flows, adds the templates from
 * CompareColsIdeParameters.Parameters and the groups from Groups, and attaches the button. A saved
 * event instead goes through LoadActivityParametersFromJson, which maps the stored JSON into a
 * CompareColsParameters object, lets the base class load, and then copies each field into
 * EventParameters by name. The string names tie the templates, the group leaves and the JSON copy
 * together, so a rename must be made in all three places.
 */
using ColEvents.CompareCols;
using DataModels;
using CompoundDataModels.Parameters;
using Parser;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using Translator;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;

namespace TableEventsIde.ColEventsIde.CompareColsIde
{
    #region CompareColsIde

    ////// NOTA INFORMATIVA:
    // Un evento en la vista diseñador de actividades se define por un conjunto de parámetros y funciones dispuestos de forma adecuada
    // Este archivo se focaliza en mostrar los parámetros de los eventos en el Ide
    // Si se quiere observar la forma en la que se ejecutará el evento, ir a TableEvents/ColEvents y ver la carpeta/s correspondientes a todas las clases de tipo evento que pueda haber
    // Si se quiere observar la forma en la que el IDE guardará la información utilizando como base los parámetros definidos en este archivo, ir a script/ToJson y ver el archivo .cs correspondiente
    // Si se quiere modificar la página css relacionada con ámbitos visuales referentes a este evento del IDE, ir a script/TableEventsIdeCss
    // Si se quiere modificar la página css relacionada con ámbitos visuales referentes a este evento de una aplicación ya compilada, ir a wwwroot/css/appEventsCss
    public class CompareColsIde : ParentEventIde
    {
        /// <summary>
        /// Comandos necesarios de iniciación del objeto divididos por naturaleza de la información relacionada
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "DataTableCompareCols",
            "Compare columns",
            @"data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9IkdydXBvXzI3OV8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNjU5IDk2Mi4yMTYpIj4NCgk8ZyBpZD0iY29ycmVjdG9fMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDc1OSA4NDQuNjAzKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzZfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzA3LjktMTc1My44aC03LjJjLTEuOSwwLTMuNi0xLjYtMy42LTMuNnYtMzcuOWMwLTEuOSwxLjYtMy42LDMuNi0zLjZoNy4yDQoJCQljMS45LDAsMy42LDEuNiwzLjYsMy42djM3LjlDLTcwNC41LTE3NTUuNS03MDYtMTc1My44LTcwNy45LTE3NTMuOHogTS03MTUuMS0xNzk2LjRjLTAuNiwwLTEuMiwwLjYtMS4yLDEuMnYzNy45DQoJCQljMCwwLjYsMC42LDEuMiwxLjIsMS4yaDcuMmMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03MTUuMXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzN18xXyIgY2xhc3M9InN0MCIgZD0iTS03MzQtMTc1My44aC0xOC45Yy0xLjksMC0zLjYtMS42LTMuNi0zLjZ2LTM3LjljMC0xLjksMS42LTMuNiwzLjYtMy42aDE4LjkNCgkJCWMxLjksMCwzLjYsMS42LDMuNiwzLjZ2MzcuOUMtNzMwLjQtMTc1NS41LTczMi4xLTE3NTMuOC03MzQtMTc1My44eiBNLTc1Mi45LTE3OTYuNGMtMC42LDAtMS4yLDAuNi0xLjIsMS4ydjM3LjkNCgkJCWMwLDAuNiwwLjYsMS4yLDEuMiwxLjJoMTguOWMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4ySC03NTIuOXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzOF8xXyIgY2xhc3M9InN0MCIgZD0iTS03MDUuNy0xNzc1LjFoLTExLjhjLTAuNiwwLTEuMi0wLjYtMS4yLTEuMmMwLTAuNiwwLjYtMS4yLDEuMi0xLjJoMTEuOA0KCQkJYzAuNiwwLDEuMiwwLjYsMS4yLDEuMkMtNzA0LjUtMTc3NS43LTcwNC45LTE3NzUuMS03MDUuNy0xNzc1LjFMLTcwNS43LTE3NzUuMUwtNzA1LjctMTc3NS4xeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM5XzFfIiBjbGFzcz0ic3QwIiBkPSJNLTczMS42LTE3NzUuMWgtMjMuN2MtMC42LDAtMS4yLTAuNi0xLjItMS4yYzAtMC42LDAuNi0xLjIsMS4yLTEuMmgyMy43DQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4yQy03MzAuNC0xNzc1LjctNzMxLTE3NzUuMS03MzEuNi0xNzc1LjF6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NDBfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzQzLjUtMTc1My44Yy0wLjYsMC0xLjItMC42LTEuMi0xLjJ2LTQyLjZjMC0wLjYsMC42LTEuMiwxLjItMS4yDQoJCQljMC42LDAsMS4yLDAuNiwxLjIsMS4ydjQyLjZDLTc0Mi4zLTE3NTQuNC03NDIuOC0xNzUzLjgtNzQzLjUtMTc1My44eiIvPg0KCTwvZz4NCjwvZz4NCjxnIGlkPSJxdWVzdGlvbi1sZyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoNzYyLjgxOSAxODAzLjMyOSkiPg0KCTxnIGlkPSJHcnVwb18yODEiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDExLjk5OSA2KSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzIwMzEiIGNsYXNzPSJzdDAiIGQ9Ik0tNzQ2LjgtMTgwNGMtMC4zLDAtMC42LTAuMy0wLjYtMC42YzAsMCwwLDAsMC0wLjJjMC4zLTIuNCwyLjYtNC4zLDUuMi00DQoJCQljMy4xLDAsNS4yLDEuOCw1LjIsNC40YzAsMS43LTAuOSwzLjQtMi40LDQuMWMtMS41LDAuOS0yLDEuNS0yLDIuN2wwLDBjMCwwLjUtMC4zLDAuOC0wLjgsMC44bDAsMGgtMS4xYy0wLjMsMC0wLjgtMC4zLTAuOC0wLjYNCgkJCXYtMC4zYy0wLjItMS41LDAuOC0zLjEsMi4zLTMuOGMxLjQtMC45LDItMS41LDItMi43YzAtMS40LTEuMS0yLjQtMi40LTIuM2gtMC4yYy0xLjItMC4yLTIuNCwwLjYtMi43LDEuOGMwLDAuMy0wLjMsMC42LTAuNiwwLjYNCgkJCUgtNzQ2LjhMLTc0Ni44LTE4MDR6IE0tNzQyLjctMTc5Mi4xYzAuOCwwLDEuNS0wLjYsMS41LTEuNWMwLTAuOC0wLjYtMS41LTEuNS0xLjVjLTAuOCwwLTEuNSwwLjYtMS41LDEuNWwwLDANCgkJCUMtNzQ0LjItMTc5Mi45LTc0My42LTE3OTIuMy03NDIuNy0xNzkyLjFMLTc0Mi43LTE3OTIuMXoiLz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event");

        /// <summary>
        /// Colección o colecciones a las que este objeto pertenece
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Tables", "Columns" };

        /// <summary>
        /// Los tags sirven de soporte para el buscador, se propone un campo por idioma
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "table", "datatable", "col", "column", "compare", "comparecolumns" };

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
            // Parses the activity's stored parameter JSON into the typed CompareColsParameters
            // class, whose properties are copied one by one into the IDE parameters further down.
            CompareColsParameters ActivityParameters = JsonActivityParser.MapJsonToClass<CompareColsParameters>(activity.ActivityParameters);
            // The base load runs before the values are copied, so for every key written by
            // LoadValuesFromJson the value taken from this event's own JSON is the last one
            // applied.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(ActivityParameters);
            // The assistant button is set here as well as in LoadActivityParametersDefault, so an
            // event restored from JSON shows the same button as a freshly created one.
            AdvancedEditButton = CompareColsIdeParameters.AdvancedEditButton();
        }

        /// <summary>
        /// La función LoadActivityParametersDefault se encarga de cargar los parámetros por defecto del evento, si se requiere añadir o modificar la composición de los parámetros de entrada/salida del evento, hacerlo aquí
        /// </summary>
        /// <param name="dualOut">Determina si el evento dispone de flujo de progreso doble</param>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not used: true is passed to both base calls whatever the
            // caller asks, so this event is always set up with the double progress flow.
            base.LoadActivityParametersDefault(dualOut: true);
            base.LoadActivityFlowParametersDefault(dualOut: true);
            // The event-specific templates are added only after the base defaults and flow
            // parameters have been loaded; CompareColsIdeParameters.Parameters supplies nine of
            // them.
            EventParameters.AddRange(collection: CompareColsIdeParameters.Parameters(parentEvent: this));
            // Groups do not create parameters; they only arrange the ones added just above, each
            // leaf naming one of them.
            ParameterGroups.AddRange(collection: CompareColsIdeParameters.Groups());
            // Attaches the button that opens CompareColsAssistant for an event created with
            // default parameters.
            AdvancedEditButton = CompareColsIdeParameters.AdvancedEditButton();
        }

        #region HelpFunctionRegion

        /// <summary>
        /// The function LoadValuesFromJson is responsible for converting the classes containing the activity parameters to the variable list that appears in the IDE
        /// </summary>
        /// <param name="parameters"><c>CompareColsParameters</c> class containing the activity parameters extracted from the Json file by the parser</param>
        private void LoadValuesFromJson(CompareColsParameters parameters)
        {
            // Each line looks up an entry by its string key and overwrites its value with the
            // matching property. IdNextActivityTrue is not created in
            // CompareColsIdeParameters.Parameters, so this lookup relies on an entry added by the
            // base class setup.
            EventParameters["IdNextActivityTrue"].UpdateValue(newValue: parameters.IdNextActivityTrue);
            EventParameters["TableName"].UpdateValue(newValue: parameters.TableName);
            // The two compared column names and the result column name are restored as they were
            // entered, which may include embedded variables.
            EventParameters["ColumnName1"].UpdateValue(newValue: parameters.ColumnName1);
            EventParameters["ColumnName2"].UpdateValue(newValue: parameters.ColumnName2);
            EventParameters["ColumnNameComparison"].UpdateValue(newValue: parameters.ColumnNameComparison);
            // The operator's input type is DropDownWithOtherOption, so the stored value is not
            // limited to the seven listed operators.
            EventParameters["OperatorComp"].UpdateValue(newValue: parameters.OperatorComp);
            // ResultTrue and ResultTrueCustom are restored independently; both are copied even
            // when only one of the pair was filled in.
            EventParameters["ResultTrue"].UpdateValue(newValue: parameters.ResultTrue);
            EventParameters["ResultTrueCustom"].UpdateValue(newValue: parameters.ResultTrueCustom);
            // The false pair is restored the same way as the true pair, each field on its own.
            EventParameters["ResultFalse"].UpdateValue(newValue: parameters.ResultFalse);
            EventParameters["ResultFalseCustom"].UpdateValue(newValue: parameters.ResultFalseCustom);
        }

        #endregion
    }

    /// <summary>
    /// Class containing CompareCols event IDE parameters
    /// </summary>
    public static class CompareColsIdeParameters
    {
        /// <summary>
        /// Genera la lista de parámetros del evento que seran mostrados en el IDE
        /// </summary>
        /// <param name="parentEvent">Padre del evento que está cargando los parámetros (implementa IEventIde)</param>
        /// <returns>Lista de <c>ParameterTemplate</c> con los parámetros del evento a mostrar para configurar</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // The templates are first built in a plain list and moved into the collection in one
            // AddRange call at the end.
            var result = new ParameterTemplateCollection();
            // TableName is a variable template with variableType "Table", an open dropdown and
            // canBeVariable set to false. The three column names accept embedded variables in free
            // text and are not required. OperatorComp defaults to "==" with seven fixed options
            // and, unlike the others, is given neither parentEvent nor validation settings. The
            // four result fields are all marked required, and both members of the true pair, and
            // likewise of the false pair, list the same two names as siblings.
            var temporalResult = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable(
                    name: "TableName",
                    inputType: InputTypes.DropDownWithOtherOption,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la tabla",
                    variableType: "Table",
                    parentEvent: parentEvent,
                    dropDownItem: null,
                    canBeVariable: false,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false)),

                // Parámetro con posibilidad de incluir variables -----------------

                new ParameterTemplateEmbeddedVariable(
                    name: "ColumnName1",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la primera columna a comparar",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false)),

                new ParameterTemplateEmbeddedVariable(
                    name: "ColumnName2",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la segunda columna a comparar",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false)),

                new ParameterTemplateEmbeddedVariable(
                    name: "ColumnNameComparison",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la columna donde se reflejará el resultado de la comparación",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                    isRequired: false)),

                
                new ParameterTemplate(
                    name: "OperatorComp",
                    inputType: InputTypes.DropDownWithOtherOption,
                    defaultValue: "==",
                    placeholder: "Introduzca el tipo de datos que tendrá la columna nueva",
                    dropDownItem: new DropDownItem(
                        values: ["==", "<>", "<", "<=", ">", ">=", "LIKE"])),

                new ParameterTemplateEmbeddedVariable(
                    name: "ResultTrue",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la columna que se va a mostrar si el resultado es Verdadero",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true,
                        siblingParameters: ["ResultTrue", "ResultTrueCustom"])),

                new ParameterTemplateEmbeddedVariable(
                    name: "ResultTrueCustom",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique que se va a mostrar si el resultado es Verdadero",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true,
                        siblingParameters: ["ResultTrue", "ResultTrueCustom"])),

                new ParameterTemplateEmbeddedVariable(
                    name: "ResultFalse",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la columna que se va a mostrar si el resultado es Falso",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true,
                        siblingParameters: ["ResultFalse", "ResultFalseCustom"])),

                new ParameterTemplateEmbeddedVariable(
                    name: "ResultFalseCustom",
                    inputType: InputTypes.TextType,
                    defaultValue: null,
                    placeholder: "Indique que se va a mostrar si el resultado es Falso",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true,
                        siblingParameters: ["ResultFalse", "ResultFalseCustom"]))
            };

            // Copies all nine templates into the returned collection; the temporary list is not
            // kept.
            result.AddRange(collection: temporalResult);
            // A new collection is built on every call, so each event gets its own template objects
            // bound to its own parentEvent.
            return result;
        }

        /// <summary>
        /// Lays out the nine parameters in two expanded groups: "In" with the table and the three
        /// column names, and "Specific" with the operator and the four result fields. Every leaf is
        /// created with Advanced and Tooltip set to true, and its parameterName must equal a
        /// template name from Parameters for the leaf to refer to it.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            var result = new ParameterGroupCollection();
            // The "In" group gathers the inputs that locate the data: the table and the three
            // columns.
            var flowSubGroup = new ParameterGroup(name: "In",
                                                  expanded: true);
            // Leaf labels and descriptions are English display text, separate from the Spanish
            // placeholders given on the templates.
            flowSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                               parameterName: "TableName",
                                               displayName: "Table name",
                                               description: "Name of the table",
                                               Advanced: true,
                                               Tooltip: true));
            flowSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                               parameterName: "ColumnName1",
                                               displayName: "Column name 1",
                                               description: "Name of the first column",
                                               Advanced: true,
                                               Tooltip: true));
            flowSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                               parameterName: "ColumnName2",
                                               displayName: "Column name 2",
                                               description: "Name of the second column",
                                               Advanced: true,
                                               Tooltip: true));
            // ColumnNameComparison is labelled "Result column name": the column that receives the
            // outcome of the comparison.
            flowSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                               parameterName: "ColumnNameComparison",
                                               displayName: "Result column name",
                                               description: "Name of the new column where the results of the comparison will be stored",
                                               Advanced: true,
                                               Tooltip: true));

            // The "Specific" group holds the settings that decide the outcome: the operator and
            // what is written for a true or a false result.
            var eventSpecificSubGroup = new ParameterGroup(name: "Specific",
                                                           expanded: true);
            eventSpecificSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                                          parameterName: "OperatorComp",
                                                          displayName: "Comparison operator",
                                                          description: "Name of the variable where the cell value will be stored",
                                                          Advanced: true,
                                                          Tooltip: true));
            // For each outcome the column leaf and the custom leaf are listed next to each other,
            // matching the sibling pairs declared on the templates.
            eventSpecificSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                                          parameterName: "ResultTrue",
                                                          displayName: "Column value if true",
                                                          description: "Name of the column which value will be stored in case of true result",
                                                          Advanced: true,
                                                          Tooltip: true));
            eventSpecificSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                                          parameterName: "ResultTrueCustom",
                                                          displayName: "Custom result if true",
                                                          description: "Custom result stored in case of true result",
                                                          Advanced: true,
                                                          Tooltip: true));
            eventSpecificSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                                          parameterName: "ResultFalse",
                                                          displayName: "Column value if false",
                                                          description: "Name of the column which value will be stored in case of false result",
                                                          Advanced: true,
                                                          Tooltip: true));
            eventSpecificSubGroup.ParameterLeaves.Add(item: new ParameterGroupLeaf(
                                                          parameterName: "ResultFalseCustom",
                                                          displayName: "Custom result if false",
                                                          description: "Custom result stored in case of false result",
                                                          Advanced: true,
                                                          Tooltip: true));

            // "In" is added before "Specific", and both groups were created with expanded set to
            // true.
            result.Add(item: flowSubGroup);
            result.Add(item: eventSpecificSubGroup);
            return result;
        }

        /// <summary>
        /// Returns a Blazor RenderFragment, a delegate the host renders later; calling this method
        /// only builds the delegate and renders nothing by itself.
        /// </summary>
        public static RenderFragment AdvancedEditButton() =>
            builder =>
            {
                // Opens CompareColsAssistant with sequence number 0, the fixed frame index Blazor
                // uses to match this element between renders; no attributes are added before
                // closing, so the component receives no parameters from here.
                builder.OpenComponent(0, typeof(CompareColsAssistant));
                builder.CloseComponent();
            };
    }

    #endregion
}
