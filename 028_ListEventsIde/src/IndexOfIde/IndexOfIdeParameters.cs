/*
 * Builds the editor parameter templates and display groups for the list IndexOf step. The list
 * picker accepts only types whose AllowsList flag is set, and the searched item is an expression.
 * The output picker is fixed to the "Integer" type. Groups places the list and item in an entry
 * section and the output in its own section.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;
using ListEvents.IndexOf;

namespace ListEventsIde.IndexOfIde;

public static class IndexOfIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // Rebuilt on every call from Globals.VariableTypes. Only the VariableName picker uses it,
        // since Output has its own type list.
        var allowedTypes = GlobalVariables.Globals.VariableTypes.Where(v => v.AllowsList)
            .Select(n => n.Name).ToList();
        
        // Item uses an expression input rather than a variable picker. Output passes "Integer"
        // both positionally and as its only allowed variable type, and sets canBeVariable to
        // false.
        return
        [
            new ParameterTemplateVariable("VariableName", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de lista...", variableTypes: allowedTypes, 
                parentEvent: parentEvent, canBeVariable: true, validationParameters: new ParameterValidationParameters(multiLine:true)),
            new ParameterTemplateEmbeddedVariable("Item", InputTypes.Expression, null, 
                "Elemento a buscar en la lista...",
                parentEvent: parentEvent, new ParameterValidationParameters(multiLine:true)),
            new ParameterTemplateVariable("Output", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de salida...", null, "Integer", variableTypes: ["Integer"],
                parentEvent: parentEvent, canBeVariable: false, validationParameters: new ParameterValidationParameters(multiLine:true)),
        ];
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var dataEntryGroup = new ParameterGroup("Entry Data", true);
        // Leaf keys come from nameof on IndexOfParameters, so "VariableName", "Item" and "Output"
        // must equal the template names given in Parameters.
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(IndexOfParameters.VariableName),
            "Variable name", "Name of the list variable", true, true));
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(IndexOfParameters.Item),
            "Item name", "Name of the item to IndexOf", true, true));
        
        var dataOutputGroup = new ParameterGroup("Output", true);
        dataOutputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(IndexOfParameters.Output),
            "Output variable name", "Name of the output list variable", true, true));
        
        groups.Add(dataEntryGroup);
        groups.Add(dataOutputGroup);

        return groups;
    }
}
