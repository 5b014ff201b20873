/*
 * Builds the editor parameter templates and display groups for the list Get step. Parameters
 * defines four inputs: a list variable picker, a Method dropdown, a Position expression and an
 * output variable picker. The list and output pickers are limited to list-capable types. Groups
 * arranges these into an entry section holding three of them and an output section holding one.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;
using ListEvents.Get;

namespace ListEventsIde.GetIde;

public static class GetIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // The list is rebuilt on every call from Globals.VariableTypes, keeping only types with
        // AllowsList set. It is shared by the list picker and the Output picker.
        var allowedTypes = GlobalVariables.Globals.VariableTypes.Where(v => v.AllowsList)
            .Select(n => n.Name).ToList();
        
        // Method is a dropdown over "", "First" and "Last", defaulting to "". Method and Position
        // pass the same list10 pair naming each other, so their validation settings refer to the
        // same two parameters. Output sets canBeVariable to false, unlike VariableName.
        return
        [
            new ParameterTemplateVariable("VariableName", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de lista...", variableTypes:allowedTypes, 
                parentEvent: parentEvent, canBeVariable: true, validationParameters: new ParameterValidationParameters(multiLine:true)),
            new ParameterTemplate("Method", InputTypes.Variable,"",
                null, false, dropDownItem:new DropDownItem(["","First", "Last"], false), validationParameters: new ParameterValidationParameters(multiLine:false, list10:[nameof(GetParameters.Method), nameof(GetParameters.Position)])),
            new ParameterTemplateEmbeddedVariable("Position", InputTypes.Expression, null, 
                "Posición del elemento a guardar...", 
                parentEvent: parentEvent, new ParameterValidationParameters(multiLine:false, list10:[nameof(GetParameters.Method), nameof(GetParameters.Position)])),
            new ParameterTemplateVariable("Output", InputTypes.Variable,null,
                "Introduzca el nombre de la variable de salida...", variableTypes:allowedTypes,
                parentEvent: parentEvent, canBeVariable: false, validationParameters: new ParameterValidationParameters(multiLine:true)),
        ];
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();
        
        var dataEntryGroup = new ParameterGroup("Entry Data", true);
        // Leaf keys come from nameof on GetParameters properties and must equal the template names
        // in Parameters. For example, nameof(GetParameters.Position) yields "Position".
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(GetParameters.VariableName),
            "Variable name", "Name of the list variable", true, true));
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(GetParameters.Method),
            "Method", "Method", true, true));
        dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(GetParameters.Position),
            "Position", "Position of the item", true, true));
        
        var dataOutputGroup = new ParameterGroup("Output", true);
        dataOutputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(GetParameters.Output),
            "Output variable name", "Name of the output list variable", true, true));
        
        groups.Add(dataEntryGroup);
        groups.Add(dataOutputGroup);

        return groups;
    }
}
