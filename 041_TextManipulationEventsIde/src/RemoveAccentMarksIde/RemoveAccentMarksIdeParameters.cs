using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.RemoveAccentMarksIde
{
    public class RemoveAccentMarksIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var eventParameters = new ParameterTemplateCollection
            {
                (new ParameterTemplateVariable("Text", InputTypes.InputText, showInputName: false, order: "Indique el texto donde buscar", supportedTypes: "String", parentEvent: parentEvent, validations: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateVariable("Output", InputTypes.InputText, null, "Introduzca el nombre de la variable de salida", "Text", supportedTypes: "String", parentEvent: parentEvent, showInputName: false, validations: new ParameterValidationParameters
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

                new ParameterGroup("Out", optionsGroup: true)
                {
                    ParameterLeaves = new(){new("Output","Result Variable")}
                }
            };

            return groupsList;
        }
    }
}
