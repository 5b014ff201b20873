/*
 * Builds the parameter templates and the display grouping for the Move column event;
 * MoveColIde.LoadActivityParametersDefault appends both to the event. Each call returns newly
 * created collections, so every event instance gets its own templates, bound to it through
 * parentEvent.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.MoveColIde
{
    public static class MoveColIdeParameters
    {
        /// <summary>
        /// parentEvent is handed to every template so that each one is tied to the event that owns
        /// it. The template names are the same keys MoveColIde later uses to write loaded values
        /// back.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // TableName is chosen from table variables, and PositionEnd is a free text box; both
            // are flagged isRequired. ColumnName and PositionStart are text boxes that carry the
            // same list8 of their two names in place of an isRequired flag.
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
                    validationParameters: new ParameterValidationParameters(list8: new List<string>{"ColumnName","PositionStart"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "PositionStart",
                    InputTypes.TextBox,
                    placeholder: "Indique la posición inicial de la columna a mover",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(list8: new List<string>{"ColumnName","PositionStart"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "PositionEnd",
                    InputTypes.TextBox,
                    placeholder: "Introduzca la posición final de la columna a mover",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(isRequired: true)
                ),
            };
            
            parameters.AddRange(inputs);
            return parameters;
        }

        /// <summary>
        /// A single expanded "In" group lists all four parameters in the same order as the
        /// templates, using the template names as leaf keys. The descriptions say positions count
        /// from 1, so the leftmost column is position 1, not 0.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();
            var inputGroup = new ParameterGroup("In", expanded: true);
            
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("PositionStart","Initial column position","Position of the column before moving (starts in 1)"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("PositionEnd","Final column position","Position of the column after moving (starts in 1)"));

            groups.Add(inputGroup);
            
            return groups;
        }
    }
}
