/*
 * Builds the parameter templates and UI groups for the delete-column event: a mandatory table
 * variable plus a column name and a column position. The name and the position both carry the same
 * ConditionalMandatory list naming the pair, which ties their validation together.
 */
using CompoundDataModels.Main;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace TableEventsIde.ColEventsIde.DeleteColIde
{
    public static class DeleteColIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Returns a new collection on each call, so each event instance gets its own
            // templates.
            ParameterTemplateCollection parameters = new();

            List<ParameterTemplate> parametersGeneral = new()
            {
                new ParameterTemplateVariable("TableName", InputTypes.TextBoxAndButton, null, "Indique el nombre de la tabla", "Table", parentEvent,  null, false, new ParameterValidationParameters { Mandatory = true }),
                new ParameterTemplateEmbeddedVariable("ColumnName", InputTypes.TextBox, null, "Introduzca el nombre de la columna a eliminar", parentEvent, new ParameterValidationParameters { ConditionalMandatory = new List<string>() { "ColumnName", "ColumnPosition" }}),
                new ParameterTemplateEmbeddedVariable("ColumnPosition", InputTypes.TextBox, null, "Indique la posición de la columna a eliminar", parentEvent, new ParameterValidationParameters{ ConditionalMandatory = new List<string>() { "ColumnName", "ColumnPosition" }})
            };

            parameters.AddRange(parametersGeneral);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            // AcceptCustomParameters is set to true on the single "In" group.
            ParameterGroup inParametersGroup = new("In")
            {
                AcceptCustomParameters = true
            };
            inParametersGroup.ParameterLeaves.Add(new("TableName", "Table name", "Name of the table"));
            inParametersGroup.ParameterLeaves.Add(new("ColumnName", "Column name", "Name of the column"));
            // The label text states that positions are one-based, so the first column is position
            // 1, not 0.
            inParametersGroup.ParameterLeaves.Add(new("ColumnPosition", "Column position", "Position of the column (starts in 1)"));

            parameterGroups.Add(inParametersGroup);

            return parameterGroups;
        }
    }
}
