/*
 * Builds the join-columns event's six parameter templates and their two UI groups. Source columns
 * are chosen by names or by positions, which share one ConditionalMandatory list. A mandatory
 * separator joins the values. NewColName's validation is tied to the KeepOriginal radio button
 * having the value "true".
 */
using CompoundDataModels.Main;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace TableEventsIde.ColEventsIde.JoinColsIde
{
    /// <summary>
    /// Declared as a non-static class, but every member is static and no instance state is used.
    /// </summary>
    public class JoinColsIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // A new collection is built on each call, so templates are never shared between
            // events.
            ParameterTemplateCollection parameters = new();

            List<ParameterTemplate> parametersGeneral = new()
            {
                new ParameterTemplateVariable("TableName", InputTypes.TextBoxAndButton, null, "Indique el nombre de la tabla de origen", "Table", parentEvent,  null, false, new ParameterValidationParameters { Mandatory = true }),
                new ParameterTemplateVariable("ColumnsName", InputTypes.TextBoxAndButton, null, "Introduzca los nombres de las columnas a unir", "String", parentEvent, null, true, new ParameterValidationParameters { ConditionalMandatory = new List<string>() { "ColumnsName", "ColumnsPosition" }}),
                new ParameterTemplateVariable("ColumnsPosition", InputTypes.TextBoxAndButton, null, "Indique los ids de columnas a unir", "Integer", parentEvent, null, true, new ParameterValidationParameters { ConditionalMandatory = new List<string>() { "ColumnsName", "ColumnsPosition" }}),
                new ParameterTemplateEmbeddedVariable("Separator", InputTypes.TextBox, null, "Introduzca el caracter separador para la unión", parentEvent, new ParameterValidationParameters(){ Mandatory = true }),
                new ParameterTemplate("KeepOriginal", InputTypes.RadioButton, false),
                new ParameterTemplateEmbeddedVariable("NewColName", InputTypes.TextBox, null, "Introduzca el nombre de la nueva columna", parentEvent, new ParameterValidationParameters { ValidationDependencies = new Dictionary<string, List<object>>() { { "KeepOriginal", new List<object> { "true"}}}})
            };

            parameters.AddRange(parametersGeneral);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            // The "In" group holds the source table, the columns and the separator.
            ParameterGroup inParametersGroup = new("In")
            {
                AcceptCustomParameters = true
            };
            inParametersGroup.ParameterLeaves.Add(new("TableName", "Table name", "Name of the table"));
            inParametersGroup.ParameterLeaves.Add(new("ColumnsName", "Column names", "Name of the columns"));
            // Positions are documented as one-based: the first column is 1.
            inParametersGroup.ParameterLeaves.Add(new("ColumnsPosition", "Column positions", "Position of the columns (starts in 1)"));
            inParametersGroup.ParameterLeaves.Add(new("Separator", "Separator", "Text or character separating the values of the columns to join"));

            // The "Out" group holds the settings that shape the result column, also with custom
            // parameters allowed.
            ParameterGroup outParametersGroup = new("Out")
            {
                AcceptCustomParameters = true
            };
            outParametersGroup.ParameterLeaves.Add(new("KeepOriginal", "Keep original", "Indicates whether the original columns kept or eliminated"));
            outParametersGroup.ParameterLeaves.Add(new("NewColName", "New column name", "Name of the new column"));

            // The groups are added "In" first, then "Out".
            parameterGroups.Add(inParametersGroup);
            parameterGroups.Add(outParametersGroup);

            return parameterGroups;
        }
    }
}
