/*
 * Builds the editor-side parameter definitions for the Substring event and their on-screen
 * grouping. Parameters returns four templates: "Text", "Position", "SubstringLength" and "Output".
 * SubstringIde's LoadValuesFromJson indexes entries by exactly these names. Groups splits them
 * into "In", "Options" and "Out", in that order.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.SubstringIde;

public class SubstringIdeParameters
{
    /// <summary>
    /// New templates are built on each call and bound to the given parentEvent.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameterTemplateCollection = new ParameterTemplateCollection();
        // "Text" and "Output" are variable templates typed "String". "Position" and
        // "SubstringLength" are embedded-variable templates that default to variable input.
        // "Output" uses the longer overload, with an extra "Text" argument, and all four use the
        // same validation settings.
        var parameterTemplateList = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable(
                "Text",
                InputTypes.Manual,
                null,
                "Indique el texto que quiere buscar",
                "String",
                parentEvent,
                null,
                false,
                new ParameterValidationParameters(true, false)),

            new ParameterTemplateEmbeddedVariable("Position",
                InputTypes.Variable,
                null,
                "Indique la cadena de texto que se va a reemplazar",
                parentEvent,
                new ParameterValidationParameters(true, false)),

            new ParameterTemplateEmbeddedVariable("SubstringLength",
                InputTypes.Variable,
                null,
                "Indique la cadena de texto por la que se va a reemplazar",
                parentEvent,
                new ParameterValidationParameters(true, false)),

            new ParameterTemplateVariable(
                "Output",
                InputTypes.Manual,
                null,
                "Introduzca el nombre de la variable de salida",
                "Text",
                "String",
                parentEvent,
                null,
                false,
                new ParameterValidationParameters(true, false))
        };

        
        // Returned as a ParameterTemplateCollection because SubstringIde appends it with
        // EventParameters.AddRange.
        parameterTemplateCollection.AddRange(parameterTemplateList);
        return parameterTemplateCollection;
    }
    /// <summary>
    /// Same layout as the Strip groups, with an extra "Options" group between input and output for
    /// the position and length.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var parameterGroupCollection = new ParameterGroupCollection();
        var parameterGroupIn = new ParameterGroup("In");
        parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text"));
        var parameterGroupOptions = new ParameterGroup("Options");
        // The first string must match a template name, and the second is the label shown for it.
        parameterGroupOptions.ParameterLeaves.Add(new ParameterGroupLeaf("Position", "Starting position"));
        parameterGroupOptions.ParameterLeaves.Add(new ParameterGroupLeaf("SubstringLength", "length of the new string"));
        var parameterGroupOut = new ParameterGroup("Out");
        parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable"));
        // The order of these Add calls decides the group order: In, Options, Out.
        parameterGroupCollection.Add(parameterGroupIn);
        parameterGroupCollection.Add(parameterGroupOptions);
        parameterGroupCollection.Add(parameterGroupOut);

        return parameterGroupCollection;
    }
}
