/*
 * Builds the two required inputs for the add-row event, TableName and Values, plus one In group
 * with a leaf for each. The string names tie the templates, the group leaves and the copy in
 * AddRowIde together, so a rename has to be made in all three places.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace TableEventsIde.RowEventsIde.AddRowIde
{
    public class AddRowIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplateCollection = new();
            // Both entries are variable templates with autocomplete menus. TableName is typed
            // Table. Values is typed String and also sets canBeVariable to true. Both are
            // required, single-line and default to null.
            List<ParameterTemplate> parameters = new()
            {
                new ParameterTemplateVariable(
                    name: "TableName",
                    inputType: DataModels.InputTypes.AutocompleteMenu,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la tabla origen",
                    variableType: "Table",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true, 
                        multiLine: false
                    )
                ),
                new ParameterTemplateVariable(
                    name: "Values",
                    inputType: DataModels.InputTypes.AutocompleteMenu,
                    defaultValue: null,
                    placeholder: "Indique los valores a añadir en la nueva fila...",
                    variableType: "String",
                    parentEvent: parentEvent,
                    canBeVariable: true,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true, 
                        multiLine: false
                    )
                )
            };
            parameterTemplateCollection.AddRange(parameters);
            return parameterTemplateCollection;
        }

        /// <summary>
        /// Returns one In group whose leaves use the same keys as the templates. Both flags are
        /// true on each leaf.
        /// </summary>
        public static DataModels.Parameters.ParameterGroupCollection Groups()
        {
            var parameterGroupCollection = new ParameterGroupCollection();
            var parameterGroup = new ParameterGroup("In", true);
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "TableName",
                    "Table name",
                    "Name of the table",
                    true,
                    true
                )
            );
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "Values",
                    "Values",
                    "Values of the new row",
                    true,
                    true
                )
            );
            // The group is added after both leaves are in place.
            parameterGroupCollection.Add(parameterGroup);
            return parameterGroupCollection;
        }
    }
}
