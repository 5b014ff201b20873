using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.MoveColIde
{
    public static class MoveColIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> inputs = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable(
                    "TableName",
                    InputTypes.TableVariable,
                    description: "Indique el nombre de la tabla de origen",
                    tooltip: "Table",
                    owner: parentEvent,
                    validationParameters: new ParameterValidationParameters(notNull: true)
                ),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnName",
                    InputTypes.TextBox,
                    description: "Introduzca el nombre de la columna a move",
                    owner: parentEvent,
                    validationParameters: new ParameterValidationParameters(oneOfSet: new List<string>{"ColumnName","PositionStart"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "PositionStart",
                    InputTypes.TextBox,
                    description: "Indique la posición inicial de la columna a mover",
                    owner: parentEvent,
                    validationParameters: new ParameterValidationParameters(oneOfSet: new List<string>{"ColumnName","PositionStart"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "PositionEnd",
                    InputTypes.TextBox,
                    description: "Introduzca la posición final de la columna a mover",
                    owner: parentEvent,
                    validationParameters: new ParameterValidationParameters(notNull: true)
                ),
            };
            
            parameters.AddRange(inputs);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();
            var inputGroup = new ParameterGroup("In", inParameters: true);
            
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("PositionStart","Initial column position","Position of the column before moving (starts in 1)"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("PositionEnd","Final column position","Position of the column after moving (starts in 1)"));

            groups.Add(inputGroup);
            
            return groups;
        }
    }
}
