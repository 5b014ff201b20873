/*
 * Builds the input templates for a Replace event and groups them into In, Options and Out. Text
 * and Output are mandatory non-variable String inputs, and Text2 is a mandatory text area.
 * ReplaceNewValue has no validation parameters at all, so it is the only input not marked
 * Mandatory. Groups gives Text2 and ReplaceNewValue readable labels under Options.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.ReplaceIde
{
    public class ReplaceIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // ReplaceNewValue passes no ParameterValidationParameters, unlike the other three
            // entries.
            var eventParameters = new ParameterTemplateCollection
            {
                (new ParameterTemplateVariable("Text", InputTypes.InputText, canBeVariable: false, placeholder: "Indique el texto donde buscar", variableType: "String", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("Text2", InputTypes.TextArea, placeholder: "Introduzca el texto que quieres buscar", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("ReplaceNewValue", InputTypes.TextArea, placeholder: "Indique la cadena de texto por la que se va a reemplazar", parentEvent: parentEvent)),

                (new ParameterTemplateVariable("Output", InputTypes.InputText, null, "Indique el nombre de la variable de salida", "Text", "String", parentEvent: parentEvent, canBeVariable: false, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),
            };

            return eventParameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var groupsList = new ParameterGroupCollection
            {
                new ParameterGroup("In", true)
                {
                    // Leaf names must equal template names from Parameters: Text2 is labelled Text
                    // to replace, and ReplaceNewValue is labelled Replace with text.
                    ParameterLeaves = new(){new("Text","Text")}
                },

                new ParameterGroup("Options", true)
                {
                    ParameterLeaves = new()
                    {
                        new("Text2","Text to replace"),
                        new("ReplaceNewValue","Replace with text")
                    }

                },

                new ParameterGroup("Out", true)
                {
                    ParameterLeaves = new(){new("Output","Result Variable")}
                }

            };

            return groupsList;
        }
    }
}
