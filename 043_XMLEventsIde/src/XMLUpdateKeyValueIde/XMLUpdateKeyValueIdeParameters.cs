/*
 * Declares the editable settings of the key-value update event and how they are grouped.
 * Parameters returns a template for the XmlDocument variable, the key and the new value, each tied
 * to the owning event. Groups places the document variable under In and the key and value under
 * Specific. XMLUpdateKeyValueIde looks these templates up by the same names when loading saved
 * values.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace XMLEventsIde.XMLUpdateKeyValueIde
{
    public class XMLUpdateKeyValueIdeParameters
    {
        /// <summary>
        /// Three templates. DocumentVariableName offers only variables of type XmlDocument. Key and
        /// KeyValue are text inputs that allow embedded variables. Key is validated for variables
        /// with no name list, while KeyValue is given no validation parameters.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent) =>
            [
                new ParameterTemplateVariable(
                    "DocumentVariableName",
                    inputType: InputTypes.InputVariableDropDown,
                    default!,
                    placeholder: "Enter the name of the document variable...",
                    variableType: "XmlDocument",
                    parentEvent: parentEvent,
                    default!,
                    validationParameters: new ParameterValidationParameters { ValidateVariable = true }
                ),
                new ParameterTemplateEmbeddedVariable(
                    "Key",
                    inputType: InputTypes.InputText,
                    default!,
                    placeholder: "Enter the key to update...",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters { ValidateVariable = true }
                ),

                new ParameterTemplateEmbeddedVariable(
                    "KeyValue",
                    inputType: InputTypes.InputText,
                    default!,
                    placeholder: "Enter the new key value...",
                    parentEvent: parentEvent
                ),
            ];

        public static ParameterGroupCollection Groups()
        {
            // Only two groups exist here; unlike save-as, there is no Out group.
            var inputGroup = new ParameterGroup("In", true);
            var specific = new ParameterGroup("Specific", true);


            inputGroup.ParameterLeaves.Add(
                new("DocumentVariableName", "Document variable name", "Document variable Name", true)
            );
            // The Key leaf's label is passed as the literal text XMLParameters.Key, while its
            // other text is Key.
            specific.ParameterLeaves.Add(
                new("Key", "XMLParameters.Key", "Key", true)
            );
            specific.ParameterLeaves.Add(
                new("KeyValue", "New Key Value", "New Key Value", true)
            );

            // The groups are returned in the order In, then Specific.
            return [inputGroup, specific];
        }
    }
}
