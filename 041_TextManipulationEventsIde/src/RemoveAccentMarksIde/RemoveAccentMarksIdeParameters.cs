/*
 * Builds the input templates for the Remove accent marks event and their display grouping.
 * Parameters creates two mandatory String inputs, Text and Output. Groups places Text under In and
 * Output under Out.
 */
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
            // Both are ParameterTemplateVariable with canBeVariable false and Mandatory set.
            // Output passes several constructor arguments positionally, so their order must match
            // the constructor.
            var eventParameters = new ParameterTemplateCollection
            {
                (new ParameterTemplateVariable("Text", InputTypes.InputText, canBeVariable: false, placeholder: "Indique el texto donde buscar", variableType: "String", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateVariable("Output", InputTypes.InputText, null, "Introduzca el nombre de la variable de salida", "Text", "String", parentEvent: parentEvent, canBeVariable: false, validationParameters: new ParameterValidationParameters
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
                new ParameterGroup("In", true)
                {
                    // The first string of each leaf must equal a template name from Parameters;
                    // the second is the label shown. For example, Output is shown as Result
                    // Variable.
                    ParameterLeaves = new(){new("Text","Text")}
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
