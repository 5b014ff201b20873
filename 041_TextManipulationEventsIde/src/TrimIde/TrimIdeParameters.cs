/*
 * Builds the three parameter templates and three groups for the Trim event. The names "Text",
 * "TrimType" and "Output" must match the keys that TrimIde.LoadValuesFromJson writes.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace TextManipulationEventsIde.TrimIde
{
    public class TrimIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // "Text" and "Output" are variable templates with the same validation settings;
            // "Output" alone carries the extra "TrimmedText" argument.
            ParameterTemplateCollection parameters = new ParameterTemplateCollection {
                new ParameterTemplateVariable("Text", InputTypes.TextBox_VariableCreate, null, "Indique el texto a modificar", "String", parentEvent,null,false, new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
                
                new ParameterTemplate("TrimType", InputTypes.TextBox_VariableCreate, "Completo", null, false, null, null, new DropDownItem(new List<string>{"Completo", "Inicio", "Final"}, false, false)),

                new ParameterTemplateVariable("Output", InputTypes.TextBox_VariableCreate, null, "Introduzca el nombre de la variable de salida", "TrimmedText", "String", parentEvent,null,false, new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null))
            };

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            // A new collection is built on each call, so groups are not shared between instances.
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup inGroup = new ParameterGroup("In", true);
            inGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text"));

            // This middle group holds only the "TrimType" leaf, paired with "Trim Position".
            ParameterGroup optionsGroup = new ParameterGroup("Options", true);
            optionsGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TrimType", "Trim Position"));

            ParameterGroup outGroup = new ParameterGroup("Out", true);
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable"));

            // The order of addition gives In, Options, Out; "Options" appears only in this event.
            groups.Add(inGroup);
            groups.Add(optionsGroup);
            groups.Add(outGroup);

            return groups;
        }
    }
}
