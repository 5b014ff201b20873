/*
 * Builds the five input templates for the Remove event and groups them into In, Options and Out.
 * Text, StartPosition and Output are Mandatory. EndPosition and Length are not individually
 * required; each instead lists the same two names in OptionalOptions. Groups repeats every
 * template name as a leaf, so names in both methods must stay in step.
 */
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
            // Text and Output are ParameterTemplateVariable with canBeVariable false. The
            // positions are ParameterTemplateEmbeddedVariable text areas.
            var eventParameters = new ParameterTemplateCollection
            {
                (new ParameterTemplateVariable("Text", InputTypes.InputText, canBeVariable: false, placeholder: "Indique el texto donde buscar", variableType: "String", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("StartPosition", InputTypes.TextArea, placeholder: "Introduzca la posición inicial", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    Mandatory = true
                })),

                (new ParameterTemplateEmbeddedVariable("EndPosition", InputTypes.TextArea, placeholder: "Introduzca la posición final", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    OptionalOptions = new(){ "EndPosition", "Length"}
                })),

                (new ParameterTemplateEmbeddedVariable("Length", InputTypes.TextArea, placeholder: "Introduzca la longitud", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters
                {
                    OptionalOptions = new(){ "EndPosition", "Length"}
                })),

                (new ParameterTemplateVariable("Output", InputTypes.InputText, null, "Indique el nombre de la variable de salida", "Text", "String", parentEvent: parentEvent, canBeVariable: false, validationParameters: new ParameterValidationParameters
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
                    // Options holds all three position inputs. Every leaf name here also exists in
                    // Parameters, so each template appears in exactly one group.
                    ParameterLeaves = new(){new("Text","Text")}
                },

                new ParameterGroup("Options", true)
                {
                    ParameterLeaves = new()
                    {
                        new("StartPosition","Start Position"),
                        new("EndPosition","End Position"),
                        new("Length","Length")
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
