/*
 * Declares the editor parameters of the list last-index-of activity: the list variable to search,
 * the required Item to look for, and a required output variable.
 * LastIndexOfIde.LoadActivityParametersDefault adds these templates, together with the groups from
 * Groups, to its collections. LoadValuesFromJson fills them by the keys "VariableName", "Item" and
 * "Output", so each name here must match those lookups and the leaf keys below.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.LastIndexOfIde
{
    public static class LastIndexOfIdeParameters
    {

        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplates = new ParameterTemplateCollection();
            // Only the names of variable types whose AllowsList is true are allowed for the
            // searched list; they are read from Globals.VariableTypes on each call.
            var types = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();
            List<ParameterTemplate> parameterList = new List<ParameterTemplate>
            {
                #region Datos de Entrada
                new ParameterTemplateVariable("VariableName", inputType: InputTypes.Variable, null, "Introduzca el nombre de la variable de lista...", null, "String"
                    , types, parentEvent: parentEvent, canBeVariable: true
                    , validationParameters: new ParameterValidationParameters(isRequired: true)),

                new ParameterTemplateEmbeddedVariable("Item", inputType: InputTypes.Input, null, "Elemento a buscar en la lista...", parentEvent: parentEvent
                    , validationParameters: new ParameterValidationParameters(isRequired: true)),
                #endregion

                #region Dato de Salida
                new ParameterTemplateVariable("Output", inputType: InputTypes.Variable, null, "Introduzca el nombre de la variable de salida...", null, "Integer",
                    new List<string>{"Integer"}, parentEvent: parentEvent, canBeVariable: false,
                    validationParameters: new ParameterValidationParameters(isRequired: true)),
                #endregion
            };

            parameterTemplates.AddRange(parameterList);
            return parameterTemplates;
        }


        #region Grupo de Parámetros
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();

            ParameterGroup GroupInputData = new ParameterGroup("Entry Data", true);
            GroupInputData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable"));
            // The leaf key "Item" must equal the template name above, or the label will not attach
            // to that parameter.
            GroupInputData.ParameterLeaves.Add(new ParameterGroupLeaf("Item", "Item name", "Name of the item to LastIndexOf"));

            ParameterGroup GroupOutputData = new ParameterGroup("Output", true);
            GroupOutputData.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output variable name", "Name of the output list variable"));

            // The input group is added before the output group, so the collection holds them in
            // that order.
            parameterGroups.Add(GroupInputData);
            parameterGroups.Add(GroupOutputData);
            return parameterGroups;
        }
        #endregion
    }
}
