/*
 * Supplies the four parameter templates and the In and Out grouping for the Rename header event,
 * both read by RenameHeaderIde.LoadActivityParametersDefault. The class is not declared static,
 * but it exposes only static methods, so callers use it without an instance. Each call builds new
 * collections.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.RenameHeaderIde
{
    public class RenameHeaderIdeParameters
    {
        /// <summary>
        /// Every template receives parentEvent so it is bound to the owning event. Their names are
        /// the keys that RenameHeaderIde uses when writing loaded values.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // TableName is selected from table variables, and NewName is a text box; both are
            // flagged isRequired. ColumnName and ColumnPosition share one list8 holding both their
            // names instead of an isRequired flag.
            List<ParameterTemplate> inputs = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable(
                    "TableName",
                    InputTypes.TableVariable,
                    placeholder: "Indique el nombre de la tabla de origen",
                    variableType: "Table",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(isRequired: true)
                ),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnName",
                    InputTypes.TextBox,
                    placeholder: "Introduzca el nombre de la columna a move",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(list8: new List<string>{"ColumnName","ColumnPosition"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnPosition",
                    InputTypes.TextBox,
                    placeholder: "Indique la posición inicial de la columna a mover",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(list8: new List<string>{"ColumnName","ColumnPosition"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "NewName",
                    InputTypes.TextBox,
                    placeholder: "Introduzca la posición final de la columna a mover",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(isRequired: true)
                ),
            };
            
            // The four templates are copied into the collection in list order, which is the order
            // in which they are appended to the event.
            parameters.AddRange(inputs);
            return parameters;
        }

        /// <summary>
        /// Builds two expanded groups. In holds the table and the two ways of naming the column,
        /// and Out holds only NewName. In is added first and Out second, which sets their order in
        /// the returned collection.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();
            var inputGroup = new ParameterGroup("In", expanded: true);
            var outputGroup = new ParameterGroup("Out", expanded: true);
            
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column"));
            // The description says positions count from 1, so the first column is position 1.
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnPosition","Column position","Position of the column (starts in 1)"));
            // NewName is the only leaf in the Out group, although its template is built and
            // validated exactly like the inputs.
            outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("NewName", "New name","New name of the header"));

            groups.Add(inputGroup);
            groups.Add(outputGroup);
            
            return groups;
        }
    }
}
