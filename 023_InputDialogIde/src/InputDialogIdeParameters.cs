/*
 * Supplies the Input Dialog's output-variable parameter templates and the editor group that shows
 * them. Each group leaf names a template key, so Parameters and Groups must keep the same two
 * names in step.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels.Parameters;
using DataModels;

namespace InputDialogIde
{
    public static class InputDialogIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // OutputVariableType is a dropdown that defaults to String and offers five type names.
            // OutputVariableName picks a variable through parentEvent, limited to those same five
            // types, with a Spanish placeholder prompt and validation parameters built with true.
            var localParameters = new List<ParameterTemplate>
            {
                new ParameterTemplate("OutputVariableType", InputTypes.Dropdown, "String", null, false, null, null, new DropDownItem(new List<string>() { "Boolean", "Datetime", "Decimal", "Integer", "String" }, false, false), null),
                new ParameterTemplateVariable("OutputVariableName", InputTypes.Dropdown, null, "Introduzca el nombre de la variable de salida...", "variable", "String",
                    new List<string> { "Boolean", "Datetime", "Decimal", "Integer", "String" }, parentEvent, null, false,
                    new ParameterValidationParameters(true))
            };

            parameters.AddRange(localParameters);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var parameterGroupCollection = new ParameterGroupCollection();
            
            // A single group named Out whose two leaves reuse the template keys exactly. Their
            // display labels are independent of those keys.
            var outGroup = new ParameterGroup("Out", true);
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableType", "Output Variable ExpandedType", "ExpandedType of the variable", true, true));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Output variable name", "Name of the output variable", true, true));

            parameterGroupCollection.Add(outGroup);
            
            return parameterGroupCollection;
        }
    }
}
