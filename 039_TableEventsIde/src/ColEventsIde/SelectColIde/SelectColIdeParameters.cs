/*
 * Supplies the parameter templates and display groups for the select-column event, and
 * SelectColIde appends both to its own collections. The templates define the source table, the
 * columns to take either by name or by position, and the variable that receives the result. The
 * groups place the first three under In and the result under Out. Each leaf refers to a template
 * by the same string name.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.SelectColIde
{
    public static class SelectColIdeParameters
    {
        /// <summary>
        /// Builds a new collection on each call, bound to the given event, so separate events never
        /// share template objects.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            // The two table templates use the Table type and the column templates use String and
            // Integer. The eighth argument is false for the tables and true for the column lists.
            List<ParameterTemplate> parametersInOut = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable(
                    "TableName", InputTypes.VariableTableName, null, "Indique el nombre de la tabla de origen",
                    "Table", parentEvent, null, false,
                    new ParameterValidationParameters(true)
                    ),
                new ParameterTemplateVariable(
                    "ColumnsName", InputTypes.VariableTableName, null, "Introduzca los nombres de las columnas a unir",
                    "String", parentEvent, null, true,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    new List<string> { "ColumnsName", "ColumnsPosition" })
                    ),
                new ParameterTemplateVariable(
                    "ColumnsPosition", InputTypes.VariableTableName, null, "Indique los ids de columnas a unir",
                    "Integer", parentEvent, null, true,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, null,
                    new List<string> { "ColumnsName", "ColumnsPosition" })
                    ),
                new ParameterTemplateVariable(
                    "NewTableName", InputTypes.VariableTableName, null, "Indique el nombre de la nueva tabla...",
                    "Table", parentEvent, null, false,
                    new ParameterValidationParameters(true)
                    ),

            };
            parameters.AddRange(parametersInOut);
            return parameters;
        }
    
        /// <summary>
        /// Groups are added In before Out, and leaves keep the order in which they are added below.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();
            ParameterGroup parameterGroupIn = new ParameterGroup("In", true);
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table", true, true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnsName", "Column names", "Name of the columns", true, true));
            // This description states that positions start at 1.
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnsPosition", "Column positions", "Position of the columns (starts in 1)", true, true));

            ParameterGroup parameterGroupOut = new ParameterGroup("Out", true);
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("NewTableName", "New table name", "Name of the variable where the new table with 1 column will be stored", true, true));

            parameterGroups.Add(parameterGroupIn);
            parameterGroups.Add(parameterGroupOut);
            return parameterGroups;
        }
    }
}
