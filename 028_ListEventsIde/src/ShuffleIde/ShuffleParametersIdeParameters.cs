/*
 * Builds the editor inputs for the shuffle event. There is one required combo box for the list
 * variable and a single "Entry Data" group holding it. The template and the group leaf share the
 * key "VariableName", which ShuffleParametersIde also uses when copying saved values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using static GlobalVariables.Globals;

namespace ListEventsIde.ShuffleIde
{
    [SuppressMessage("ReSharper", "RedundantAssignment")]
    public static class ShuffleParametersIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var eventParameters = new ParameterTemplateCollection();

            // Filters the global VariableTypes down to those with AllowsList set and keeps only
            // their names. The combo box therefore offers list-capable types only, and an empty
            // list if none qualify.
            var listVariableTypes = VariableTypes.Where(v => v.AllowsList)
                .Select(n => n.Name)
                .ToList();

            // isRequired is true, so the variable name must be supplied. variableType is "String",
            // and variableTypes restricts the choices to the names above.
            var additionalParameters = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable(
                    name: "VariableName",
                    InputTypes.ComboBoxCustom,
                    null,
                    "Introduzca el nombre de la variable de lista...",
                    variableType: "String",
                    variableTypes: listVariableTypes,
                    parentEvent: parentEvent,
                    validationParameters: new ParameterValidationParameters(isRequired:true, false)
                )
            };

            eventParameters.AddRange(additionalParameters);
            return eventParameters;
        }

        public static ParameterGroupCollection Groups()
        {
            var parameterGroups = new ParameterGroupCollection();
            var individualGroup = new ParameterGroup("Entry Data", true);

            // The leaf name matches the template name, so both refer to the same parameter.
            individualGroup.ParameterLeaves.Add(
                new ParameterGroupLeaf("VariableName", "Variable name",
                    "Name of the list variable",
                    true, true));

            parameterGroups.Add(individualGroup);
            return parameterGroups;
        }
    }
}
