/*
 * Builds the clean-file editor input: one file-path template named Path, validated with the
 * _filePath tag, and a single General group whose leaf refers to it.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using Parser;

namespace FilesEventsIde.Files.TextFilesIde.CleanFileIde
{
    public class CleanFileIdeParameters
    {

        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // The key is the literal Path rather than a nameof, so it has to be kept equal to the
            // leaf key below by hand.
            ParameterTemplateCollection parameters = new ParameterTemplateCollection
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.File, null, "Introduzca la ruta del archivo...", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true, false, null, new List<string>() { "_filePath" }))
            };
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection
            {
                new ParameterGroup("General")
                {
                    // Adds to the group's existing ParameterLeaves collection.
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf("Path", "Path", "Path"),
                    }
                }
            };
            return groups;
        }
    }
}
