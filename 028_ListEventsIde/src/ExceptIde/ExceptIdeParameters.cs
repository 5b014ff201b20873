/*
 * Builds the editor parameter templates and display groups for the list Except step. Parameters
 * supplies three variable pickers, two for input and one for output, each limited to variable
 * types whose AllowsList flag is set. Groups arranges the same three names into an entry section
 * and an output section. ExceptIde calls both when it creates default parameters.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;
using ListEvents.Except;

namespace ListEventsIde.ExceptIde;

public static class ExceptIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // The list is rebuilt on every call, so it reflects the current contents of
        // Globals.VariableTypes. Types without AllowsList set are excluded from all three pickers.
        var allowedTypes = GlobalVariables.Globals.VariableTypes.Where(v => v.AllowsList)
            .Select(n => n.Name).ToList();
        
        return
        [
            new ParameterTemplateVariable("VariableName", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de lista...", variableTypes:allowedTypes, 
                parentEvent: parentEvent, canBeVariable: true, validationParameters: new ParameterValidationParameters(multiLine:true)),
            new ParameterTemplateVariable("VariableName2", InputTypes.Variable,null,
                "Introduzca el nombre de la segunda variable de lista...", variableTypes:allowedTypes, 
                parentEvent: parentEvent, canBeVariable: true, validationParameters: new ParameterValidationParameters(multiLine:true)),
            new ParameterTemplateVariable("Output", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de salida...", variableTypes:allowedTypes,
                parentEvent: parentEvent, canBeVariable: true, validationParameters: new ParameterValidationParameters(multiLine:true)),
        ];
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();
        
        var dataEntryGroup = new ParameterGroup("Entry Data", true);
        // nameof ties each leaf key to ExceptParameters. For example,
        // nameof(ExceptParameters.VariableName) yields "VariableName", which must equal the
        // template name used in Parameters for the leaf to refer to that template.
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(ExceptParameters.VariableName),
            "Variable name", "Name of the list variable", true, true));
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(ExceptParameters.VariableName2),
            "Variable name 2", "Name of the second list variable", true, true));

        var dataOutputGroup = new ParameterGroup("Output", true);
        dataOutputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(ExceptParameters.Output),
            "Output variable name", "Name of the output list variable", true, true));
        
        groups.Add(dataEntryGroup);
        groups.Add(dataOutputGroup);

        return groups;
    }
}
