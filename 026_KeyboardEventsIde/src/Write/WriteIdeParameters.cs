/*
 * Builds the input parameters for the Write event: a "Text" template and a "TimeBetweenKeys"
 * template whose validation sets a minimum numeric value of 0. It also builds one "In" group that
 * lists both. WriteIde appends both results to its own collections when it loads defaults.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace KeyboardEventsIde.Write
{
    public class WriteIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Each template is given the owning event that the caller passes in.
            List<ParameterTemplate> enteringParameters =
            [
                new ParameterTemplateEmbeddedVariable("Text", InputTypes.TextBox, null, "Indique el texto a escribir", parentEvent, new ParameterValidationParameters(true)),
                new ParameterTemplateEmbeddedVariable("TimeBetweenKeys", InputTypes.TextBox, null, "Indique la cantidad de milisegundos que debe esperar entre cada pulsación", parentEvent, new ParameterValidationParameters(){
                    MinNumericValue = 0
                })
            ];
            parameters.AddRange(enteringParameters);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();
            ParameterGroup groupInParameters = new ParameterGroup("In", true);


            // The first argument of each leaf repeats a template name from Parameters, so the
            // group lists exactly those two entries.
            groupInParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", "Text to write", true, true));
            groupInParameters.ParameterLeaves.Add(new ParameterGroupLeaf("TimeBetweenKeys", "Time between keys", "Time to wait (In miliseconds) between two key inputs", true, true));

            groups.Add(groupInParameters);
            return groups;
        }
    }
}
