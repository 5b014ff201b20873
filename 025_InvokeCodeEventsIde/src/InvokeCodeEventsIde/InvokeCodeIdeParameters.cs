/*
 * Supplies the parameter templates, parameter groups and edit button for an event that carries
 * code, usings and arguments. Parameters builds the templates, seeding DllName from the parent
 * event's internal Id. Groups places ReturnArgument and CompilationOk in an "Out" group.
 * AdvancedEditButton returns a render fragment that mounts InvokeCodeIdeAssistant.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;


namespace InvokeCodeEventsIde;

public class InvokeCodeIdeParameters
{
    /// <summary>
    /// Each call builds a new collection. Every template except CompilationOk and ReturnArgument is
    /// Hidden, and CompilationOk starts as false.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent) => new()
    {
        new ParameterTemplate("DllReferenceId", InputTypes.Hidden),

        new ParameterTemplate("DllName", InputTypes.Hidden, parentEvent.InternalParameters.Id),

        new ParameterTemplate("Usings", InputTypes.Hidden),

        new ParameterTemplate("Code", InputTypes.Hidden),

        new ParameterTemplate("Arguments", InputTypes.Hidden, new List<string>(), null, true),

        new ParameterTemplate("CompilationResult", InputTypes.Hidden, "Código no compilado"),

        new ParameterTemplate("CompilationOk", InputTypes.Boolean, false),

        new ParameterTemplateVariable("ReturnArgument", InputTypes.Text, null, "Indique el nombre de la variable", "Datetime_diff", "Datetime", new List<string> { "String", "Integer", "Datetime", "Numeric", "Decimal", "Boolean", "Password", "Mail", "BrowserData", "Excel_Workbook", "Excel_Worksheet" }, parentEvent)

    };

    public static ParameterGroupCollection Groups() => new()
    {
        new ParameterGroup("Out", true)
        {
            ParameterLeaves =
            {
                new ParameterGroupLeaf("ReturnArgument", "Return Argument", "Name of Variable result execution", true, true),
                new ParameterGroupLeaf("CompilationOk", "Compilation is Ok?", "result", false, false),
            }
        }
    };

    public static RenderFragment AdvancedEditButton() => builder =>
    {
        // Sequence number 0 marks this component's place in the fragment, and the component is
        // closed without receiving any parameters.
        builder.OpenComponent<InvokeCodeIdeAssistant>(0);
        builder.CloseComponent();
    };
}
