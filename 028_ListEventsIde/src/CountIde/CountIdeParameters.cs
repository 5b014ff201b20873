/*
 * Builds the parameter templates and display groups for the Count list event. Parameters offers a
 * list-variable picker, restricted to the types that Globals.VariableTypes marks as AllowsList,
 * and an output picker fixed to the "Integer" type. Groups places the two keys in an "Entry Data"
 * group and an "Output" group.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.CountIde;

public static class CountIdeParameters
{
    public static CompoundDataModels.Parameters.ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // A fresh collection is built on each call, and the type filter is read from
        // Globals.VariableTypes at that moment, so types registered later are picked up by later
        // calls.
        var countParameters = new CompoundDataModels.Parameters.ParameterTemplateCollection();

        // First list variables types
        var VarTypes = Globals.VariableTypes
            .Where(v => v.AllowsList)
            .Select(n => n.Name)
            .ToList();

        // The list picker takes the filtered list of type names, while the output picker takes the
        // single type "Integer" and is not given canBeVariable.
        List<CompoundDataModels.Parameters.ParameterTemplate> parameterTemplates =
        [ // Variable Name
            new CompoundDataModels.Parameters.ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.Option,
                placeholder: "Introduzca el nombre de la variable de lista...",
                variableTypes: VarTypes!,
                parentEvent: parentEvent,
                canBeVariable: true
            ),
            // Output
            new CompoundDataModels.Parameters.ParameterTemplateVariable(
                name: "Output",
                inputType: InputTypes.Option,
                placeholder: "Introduzca el nombre de la variable de salida...",
                variableType: "Integer",
                parentEvent: parentEvent
            )
        ];
        
        
        // Add the list of variables to the parent list
        countParameters.AddRange(parameterTemplates);
        
        // The returned collection holds the VariableName template and then the Output template.
        return countParameters;
    }
    
    /// <summary>
    /// The leaf keys "VariableName" and "Output" must match the template names built in Parameters.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var eParameterGroups = new ParameterGroupCollection();
        
        // Entry Data
        var entryData = new ParameterGroup("Entry Data", true);
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName",
            "Variable name",
            "Name of the list variable"));
        
        // Output
        var output = new ParameterGroup("Output", true);
        output.ParameterLeaves.Add(new ParameterGroupLeaf("Output",
            "Output variable name",
            "Name of the output list variable"));
        
        // The groups are added in order, entry data first and output second.
        eParameterGroups.Add(entryData);
        eParameterGroups.Add(output);
        
        return eParameterGroups;
    }
}
