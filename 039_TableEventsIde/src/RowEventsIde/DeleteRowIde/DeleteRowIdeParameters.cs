/*
 * Builds the inputs for the delete-row event: a required table name and a range given as a start
 * and an end position. Parameters returns the templates, and Groups returns one In group with a
 * leaf for each, linked to the templates only by the names TableName, PositionStart and
 * PositionEnd. Both methods are static and create new collections on each call.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace TableEventsIde.RowEventsIde.DeleteRowIde
{
    public class DeleteRowIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplateCollection = new();
            // TableName is a required variable template typed Table. PositionStart is a required
            // number field. PositionEnd is a number field constructed without validation
            // parameters, so unlike the other two it does not set isRequired or multiLine. All
            // three default to null.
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
                new ParameterTemplateEmbeddedVariable(
                    name: "PositionStart",
                    inputType: DataModels.InputTypes.Number,
                    defaultValue: null,
                    placeholder: "Indique la posición origen a borrar...",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true, 
                        multiLine: false
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "PositionEnd",
                    inputType: DataModels.InputTypes.Number,
                    defaultValue: null,
                    placeholder: "Indique la posición final a borrar...",
                    parentEvent: parentEvent
                )
            };
            // The collection keeps the list order: table, then start, then end.
            parameterTemplateCollection.AddRange(parameters);
            return parameterTemplateCollection;
        }

        /// <summary>
        /// Returns a single group named In with three leaves. Their keys must match the template
        /// names above exactly.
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
                    "PositionStart",
                    "Initial position",
                    "Position of the first column to be deleted",
                    true,
                    true
                )
            );
            // The end-position leaf passes the same true flags as the other two, even though its
            // template has no validation parameters.
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "PositionEnd",
                    "Final position",
                    "Position of the last column in the range to be deleted",
                    true,
                    true
                )
            );
            // The group is added after all three leaves have been filled in.
            parameterGroupCollection.Add(parameterGroup);
            return parameterGroupCollection;
        }
    }
}
