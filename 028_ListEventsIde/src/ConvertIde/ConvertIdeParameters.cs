/*
 * Builds the parameter templates and display groups for the Convert list event. Parameters creates
 * three templates, VariableName, ConvertTo and Output, from one hard-coded list of four type
 * names. That list is both the type filter for the two variable pickers and the option set of the
 * ConvertTo dropdown. Groups arranges the same keys into an "Entry Data" group and an "Output"
 * group.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.ConvertIde;

public static class ConvertIdeParameters
{
    public static CompoundDataModels.Parameters.ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // A new collection is built on each call, so each event instance gets its own templates
        // bound to its own parentEvent.
        var convertParameters = new CompoundDataModels.Parameters.ParameterTemplateCollection();

        // Let's declare a list and add the variable types that allow lists. 
        List<string> parameterTypes =
        [
            "Integer",
            "Decimal",
            "Datetime",
            "String"
        ];

        // VariableName and Output use the same parameterTypes list, so editing that list changes
        // the source filter, the output filter and the ConvertTo choices all at once.
        List<CompoundDataModels.Parameters.ParameterTemplate> parameterTemplates =
        [ // Variable Name
            new CompoundDataModels.Parameters.ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.Option,
                placeholder: "Introduzca el nombre de la variable de lista...",
                variableTypes: parameterTypes,
                parentEvent: parentEvent,
                canBeVariable: true
            ),
            new CompoundDataModels.Parameters.ParameterTemplate(
                name: "ConvertTo",
                inputType: InputTypes.Option,
                "String",
                dropDownItem: new DropDownItem(parameterTypes)
            ),
            // Output
            new CompoundDataModels.Parameters.ParameterTemplateVariable(
                name: "Output",
                inputType: InputTypes.Option,
                placeholder: "Introduzca el nombre de la variable de salida...",
                variableTypes: parameterTypes,
                parentEvent: parentEvent,
                canBeVariable: true
            )
        ];
        
        
        // Add the list of variables to the parent list
        convertParameters.AddRange(parameterTemplates);
        
        // The returned collection holds the three templates in declaration order.
        return convertParameters;
    }
    
    /// <summary>
    /// Each leaf's first argument repeats a template name from Parameters, which is how a group
    /// refers to the template it shows.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var eParameterGroups = new ParameterGroupCollection();
        
        // Entry Data
        var entryData = new ParameterGroup("Entry Data", true);
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName",
            "Variable name",
            "Name of the list variable"));
        // ConvertTo goes in the entry group next to the source list, not in the output group.
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("ConvertTo",
            "Convert To",
            "ExpandedType to convert"));
        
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
