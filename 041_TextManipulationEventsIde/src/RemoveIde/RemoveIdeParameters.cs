using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.RemoveIde
{
    public class RemoveIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var eventParameters = new ParameterTemplateCollection
            {
                (new ParameterTemplateVariable("Text", InputTypes.InputText, showInputName: false, order: "Indique el texto donde buscar", supportedTypes: "String", parentEvent: parentEvent, validations: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("StartPosition", InputTypes.TextArea, order: "Introduzca la posición inicial", parentEvent: parentEvent, validations: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("EndPosition", InputTypes.TextArea, order: "Introduzca la posición final", parentEvent: parentEvent, validations: new ParameterValidationParameters
                {
                    OptionalOptions = new(){ "EndPosition", "Length"}
                })),

                (new ParameterTemplateEmbeddedVariable("Length", InputTypes.TextArea, order: "Introduzca la longitud", parentEvent: parentEvent, validations: new ParameterValidationParameters
                {
                    OptionalOptions = new(){ "EndPosition", "Length"}
                })),

                (new ParameterTemplateVariable("Output", InputTypes.InputText, null, "Indique el nombre de la variable de salida", "Text", supportedTypes: "String", parentEvent: parentEvent, showInputName: false, validations: new ParameterValidationParameters
                {
                    Mandatory = true
                }))
            };

            return eventParameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var groupsList = new ParameterGroupCollection
            {
                new ParameterGroup("In", optionsGroup: true)
                {
                    ParameterLeaves = new(){new("Text","Text")}
                },

                new ParameterGroup("Options", optionsGroup: true)
                {
                    ParameterLeaves = new()
                    {
                        new("StartPosition","Start Position"),
                        new("EndPosition","End Position"),
                        new("Length","Length")
                    }

                },

                new ParameterGroup("Out", optionsGroup: true)
                {
                    ParameterLeaves = new(){new("Output","Result Variable")}
                }

            };

            return groupsList;
        }
    }
}
