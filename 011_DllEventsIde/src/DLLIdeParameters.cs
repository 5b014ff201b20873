/*
 * Defines the DLL event's editor setup: its parameter templates, the output group and the
 * advanced-edit button. Parameters builds eight templates. Five are plain ones for the DLL
 * reference, path, class, method and constructor. Two are embedded-variable templates for
 * constructor and method arguments, tied to the parent event. The last is a variable template for
 * the result. Groups exposes only VariableResult in an "Out" group. The methods share no state,
 * and each call returns new objects.
 */
#nullable enable
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using IDELibrary.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Translator;

namespace DllEventsIde;

public class DllIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameterCollection = new ParameterTemplateCollection();

        // The template order here is the order in which the collection receives them, since
        // AddRange appends the list as built.
        var parameters = new List<ParameterTemplate>
        {
            new ParameterTemplate("DllReferenceId"),
            new ParameterTemplate("PathDll"),
            new ParameterTemplate("TypeClass"),
            new ParameterTemplate("Method"),
            new ParameterTemplate("Constructor"),
            new ParameterTemplateEmbeddedVariable("ParametersConstructor", default, new List<string>(), null,
                parentEvent), 
            new ParameterTemplateEmbeddedVariable("ParametersMethod", default, new List<string>(), null,
                parentEvent),
            new ParameterTemplateVariable("VariableResult", InputTypes.RecordVariableOutputStringCombobox, null,
                "Indique el nombre de la variable donde se encuentra la fecha","Datetime_diff", "Datetime", ["String", "Integer", "Datetime", "Numeric", "Decimal", "Boolean", "Password","Mail","BrowserData","Excel_Workbook","Excel_Worksheet"], parentEvent)

        };

        parameterCollection.AddRange(parameters);
        return parameterCollection;
    }

    public static ParameterGroupCollection Groups()
    {
        var groupCollection = new ParameterGroupCollection();

        var groupOut = new ParameterGroup("Out", true);

        // The leaf name "VariableResult" matches the output template's name in Parameters.
        groupOut.ParameterLeaves.Add(new ParameterGroupLeaf("VariableResult", "Variable result", "Name of Variable result execution", true, true));
        
        groupCollection.Add(groupOut);

        return groupCollection;
    }

    /// <summary>
    /// The fragment renders a DllIdeAssistant component with no attributes; sequence number 0 is
    /// enough because it is the only frame.
    /// </summary>
    public static RenderFragment AdvancedEditButton() =>
        builder =>
        {
            builder.OpenComponent(0, typeof(DllIdeAssistant));
            builder.CloseComponent();
        };
}
