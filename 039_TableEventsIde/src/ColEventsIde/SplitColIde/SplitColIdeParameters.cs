/*
 * Supplies the parameter templates and display groups for the split-column event, and SplitColIde
 * appends both to its own collections. The source table is a table variable. The column and the
 * split point are embedded variables, each chosen in one of two ways. A boolean decides whether
 * the original column stays. The groups put the table and column under In and the split settings
 * under Specific. The class has no Out group, and every template name appears in exactly one leaf.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.SplitColIde
{
    public class SplitColIdeParameters
    {
        /// <summary>
        /// Returns a new collection bound to the given event on each call.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            List<ParameterTemplate> parametersInOut = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable("TableName", InputTypes.VariableTableName, null, "Indique el nombre de la tabla de origen",
                    "Table", parentEvent, null, false,
                    new ParameterValidationParameters(true)),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnName", InputTypes.VariableOutStatic, null, "Introduzca el nombre de la columna a dividir", parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    new List<string> { "ColumnName", "ColumnPosition" })),
                new ParameterTemplateEmbeddedVariable(
                    "ColumnPosition", InputTypes.VariableOutStatic, null, "Introduzca la posición de la columna a dividir", parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    new List<string> { "ColumnName", "ColumnPosition" })),
                    new ParameterTemplateEmbeddedVariable(
                    "Separator", InputTypes.VariableOutStatic, null, "Introduzca el caracter por el que se dividirá la columna", parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    new List<string> { "Separator", "SeparatorPosition" })),
                new ParameterTemplateEmbeddedVariable(
                    "SeparatorPosition", InputTypes.VariableOutStatic, null, "Introduzca la posición por la cual se dividirá la columna", parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    list10: new List<string> { "Separator", "SeparatorPosition" },
                    minValue: 1)),
                new ParameterTemplate("KeepOriginal", InputTypes.Boolean, false, "¿Conservar la columna original?")                
            };
            parameters.AddRange(parametersInOut);
            return parameters;
        }

        /// <summary>
        /// Builds two groups, In and Specific, in that order, with three leaves each. Every first
        /// leaf argument matches a template name from Parameters.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();
            ParameterGroup parameterGroupIn = new ParameterGroup("In", true);
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table", true, true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column", true, true));
            // Positions shown to the user start at 1.
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnPosition", "Column position", "Position of the column (starts in 1)", true, true));

            ParameterGroup parameterGroupSpecific = new ParameterGroup("Specific", true);
            parameterGroupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Separator", "Separator", "Text or character separating the values of the columns", true, true));
            parameterGroupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("SeparatorPosition", "Separator position", "Position to separate the columns by", true, true));
            parameterGroupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("KeepOriginal", "Keep original", "Indicates whether the original columns kept or eliminated", true, true));

            parameterGroups.Add(parameterGroupIn);
            parameterGroups.Add(parameterGroupSpecific);
            return parameterGroups;
        }
    }
}
