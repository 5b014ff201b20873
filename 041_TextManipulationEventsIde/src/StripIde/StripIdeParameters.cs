/*
 * Builds the editor-side parameter definitions for the Strip event and the way they are grouped on
 * screen. Parameters returns three templates named "Text", "Text2" and "Output". StripIde's
 * LoadValuesFromJson indexes entries by exactly these names. Groups places the two inputs under
 * "In" and the output under "Out".
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.StripIde;

public class StripIdeParameters
{
    /// <summary>
    /// Each call creates new template objects tied to the given parentEvent, so every event
    /// instance gets its own set.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameterTemplateCollection = new ParameterTemplateCollection();
        // "Text" and "Output" are plain variable templates typed "String", while "Text2" is an
        // embedded-variable template. "Output" uses the longer overload, with an extra "Text"
        // argument before the type. All three are built with the same validation settings.
        var parameterTemplateList = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable(
                "Text",
                InputTypes.Manual,
                null,
                "Indique el texto",
                "String",
                parentEvent,
                null,
                false,
                new ParameterValidationParameters(true, false)),
            
            new ParameterTemplateEmbeddedVariable("Text2",
                InputTypes.Variable,
                null,
                "Introduzca el texto que quiere eliminar",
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

        
        // The filled list is copied into a collection because that collection type is what
        // EventParameters.AddRange takes in StripIde.
        parameterTemplateCollection.AddRange(parameterTemplateList);
        return parameterTemplateCollection;
    }
    /// <summary>
    /// Leaf keys must match template names. The second string is what is shown, so "Output" appears
    /// as "Result Variable".
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var parameterGroupCollection = new ParameterGroupCollection();
        var parameterGroupIn = new ParameterGroup("In");
        parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text"));
        parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Text2", "Text2"));
        var parameterGroupOut = new ParameterGroup("Out");
        parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable"));
        // Groups are added In then Out, which fixes their order in the collection.
        parameterGroupCollection.Add(parameterGroupIn);
        parameterGroupCollection.Add(parameterGroupOut);

        return parameterGroupCollection;
    }
}
