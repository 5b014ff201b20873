using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.RenameHeaderIde
{
    public class RenameHeaderIdeParameters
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
                    validationParameters: new ParameterValidationParameters(oneOfSet: new List<string>{"ColumnName","ColumnPosition"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnPosition",
                    InputTypes.TextBox,
                    description: "Indique la posición inicial de la columna a mover",
                    owner: parentEvent,
                    validationParameters: new ParameterValidationParameters(oneOfSet: new List<string>{"ColumnName","ColumnPosition"})
                ),
                new ParameterTemplateEmbeddedVariable(
                    "NewName",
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
            var outputGroup = new ParameterGroup("Out", inParameters: true);
            
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnPosition","Column position","Position of the column (starts in 1)"));
            outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("NewName", "New name","New name of the header"));

            groups.Add(inputGroup);
            groups.Add(outputGroup);
            
            return groups;
        }
    }
}
