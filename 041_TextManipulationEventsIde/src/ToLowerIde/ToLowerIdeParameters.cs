/*
 * Builds the parameter templates and the groups for the ToLower event. Both static methods are
 * called from ToLowerIde.LoadActivityParametersDefault. The names "Text" and "Output" tie the
 * templates, the group leaves and the JSON loader together.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace TextManipulationEventsIde.ToLowerIde
{
    public class ToLowerIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Both entries are variable templates with the same validation settings; only "Output"
            // takes the extra "LowerText" argument before its "String" type, which the "Text"
            // entry does not have.
            ParameterTemplateCollection parameters = new ParameterTemplateCollection {
                new ParameterTemplateVariable("Text", InputTypes.TextBox_VariableCreate, null, "Indique el texto a modificar", "String", parentEvent,null,false, new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
                
                new ParameterTemplateVariable("Output", InputTypes.TextBox_VariableCreate, null, "Introduzca el nombre de la variable de salida", "LowerText","String", parentEvent,null,false, new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null))
            };

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            // A new collection is built on each call, so every event instance gets its own groups.
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup inGroup = new ParameterGroup("In", true);
            // Each leaf pairs a template name with a second string, here "Text" with "Text" and
            // below "Output" with "Result Variable"; the groups are added in the order In, then
            // Out.
            inGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text"));

            ParameterGroup outGroup = new ParameterGroup("Out", true);
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable"));

            groups.Add(inGroup);
            groups.Add(outGroup);

            return groups;
        }
    }
}
