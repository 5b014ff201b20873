/*
 * Builds the input definitions for the swap-columns event. Parameters returns templates that
 * describe each input field, and Groups returns one group that lays those fields out. The two are
 * linked only by the strings TableName, ColumnNameStart, PositionStart, ColumnNameEnd and
 * PositionEnd, which SwapColsIde also uses to copy saved values, so all three places must agree.
 * Each column to swap has a name field and a position field. Neither is marked required, and each
 * pair passes both of its names as list8.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace TableEventsIde.ColEventsIde.SwapColsIde
{
    /// <summary>
    /// Holds no state. Both methods are static and build new collections on every call, so two
    /// events never share a template or group instance.
    /// </summary>
    public class SwapColsIdeParameters
    {
        /// <summary>
        /// parentEvent is handed to every template built here.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplateCollection = new();
            // TableName is the only required field. It uses a variable template typed Table with
            // an autocomplete menu. The four column fields use embedded-variable templates: text
            // boxes for names and number inputs for positions. All defaults are null, and the
            // placeholders are in Spanish while the group leaf texts are in English.
            List<ParameterTemplate> parameters = new()
            {
                new ParameterTemplateVariable(
                    name: "TableName",
                    inputType: DataModels.InputTypes.AutocompleteMenu,
                    defaultValue: null,
                    placeholder: "Indique el nombre de la tabla de origen",
                    variableType: "Table",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: true, 
                        multiLine: false
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "ColumnNameStart",
                    inputType: DataModels.InputTypes.TextBox,
                    defaultValue: null,
                    placeholder: "Introduzca el nombre de la columna origen",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false, 
                        multiLine: false,
                        list8: new List<string> { "ColumnNameStart", "PositionStart" } 
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "PositionStart",
                    inputType: DataModels.InputTypes.Number,
                    defaultValue: null,
                    placeholder: "Indique la posición origen de la columna",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false, 
                        multiLine: false,
                        list8: new List<string>() { "ColumnNameStart", "PositionStart" }
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "ColumnNameEnd",
                    inputType: DataModels.InputTypes.TextBox,
                    defaultValue: null,
                    placeholder: "Introduzca el nombre de la columna destino",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false, 
                        multiLine: false,
                        list8: new List<string> { "ColumnNameEnd", "PositionEnd" } 
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "PositionEnd",
                    inputType: DataModels.InputTypes.Number,
                    defaultValue: null,
                    placeholder: "Indique la posición destino de la columna",
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(
                        isRequired: false, 
                        multiLine: false,
                        list8: new List<string>() { "ColumnNameEnd", "PositionEnd" }
                    )
                )
            };
            // AddRange keeps the list order: table, first name, first position, second name,
            // second position.
            parameterTemplateCollection.AddRange(parameters);
            return parameterTemplateCollection;
        }

        /// <summary>
        /// Returns a single group named In with five leaves, one per template. A leaf whose key
        /// does not exactly match a template name has no field to point at.
        /// </summary>
        public static DataModels.Parameters.ParameterGroupCollection Groups()
        {
            var parameterGroupCollection = new ParameterGroupCollection();
            // Every group built in these parameter classes passes true as the second argument.
            var parameterGroup = new ParameterGroup("In", true);
            // Each leaf takes a key, a label, a description and two flags. Both flags are true for
            // every leaf here.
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
                    "ColumnNameStart",
                    "First column name",
                    "Name of the first column to swap",
                    true,
                    true
                )
            );
            // Only the description text states that positions start at 1. The Number template
            // above sets no minimum, so this text is the only hint to the user.
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "PositionStart",
                    "First column position",
                    "Position of the first column to swap (starts in 1)",
                    true,
                    true
                )
            );
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "ColumnNameEnd",
                    "Second column name",
                    "Name of the column to swap for",
                    true,
                    true
                )
            );
            // The second column's leaves mirror the first column's, with End in place of Start in
            // the keys.
            parameterGroup.ParameterLeaves.Add(
                new DataModels.Parameters.ParameterGroupLeaf(
                    "PositionEnd",
                    "Second column Position",
                    "Position of the column fo swap for (starts in 1)",
                    true,
                    true
                )
            );
            // The group is added only after all five leaves, so the returned collection is
            // complete.
            parameterGroupCollection.Add(parameterGroup);
            return parameterGroupCollection;
        }
    }
}
