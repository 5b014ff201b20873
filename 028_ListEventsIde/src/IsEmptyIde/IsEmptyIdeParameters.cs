/*
 * Describes the editor inputs of the list-emptiness activity: Parameters builds one required
 * list-variable template, and Groups puts it in a single input group.
 * IsEmptyIde.LoadActivityParametersDefault appends both results after the base flow parameters.
 * LoadValuesFromJson then reads EventParameters["VariableName"], so that key must match the name
 * used here.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.IsEmptyIde
{
    public static class IsEmptyIdeParameters
    {

        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplates = new ParameterTemplateCollection();
            // Only the names of variable types whose AllowsList is true are offered for the list
            // variable; Globals.VariableTypes is queried again on each call.
            var types = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();
            List<ParameterTemplate> parameterList = new List<ParameterTemplate>
            {
                #region Datos de Entrada
                new ParameterTemplateVariable("VariableName", inputType: InputTypes.Variable, null, "Introduzca el nombre de la variable de lista...", null, "String"
                    , types, parentEvent: parentEvent, canBeVariable: true
                    , validationParameters: new ParameterValidationParameters(isRequired: true)),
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
            // The leaf's first argument must equal the template name "VariableName" so the label
            // attaches to that parameter.
            GroupInputData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable"));

            parameterGroups.Add(GroupInputData);
            return parameterGroups;
        }
        #endregion
    }
}
