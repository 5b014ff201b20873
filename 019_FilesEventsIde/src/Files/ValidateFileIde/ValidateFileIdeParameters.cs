/*
 * Factories for the ValidateFile editor: Parameters builds two required input templates, and
 * Groups places them as leaves of a single In group. The leaf names match the template names, so
 * renaming a field means changing both methods.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace FilesEventsIde.Files.ValidateFileIde
{
    /// <summary>
    /// Unlike ClearFolderIdeParameters and CompressFoldersIdeParameters, this class is not declared
    /// static, though both of its members are static.
    /// </summary>
    public class ValidateFileIdeParameters
    {
        /// <summary>
        /// Create the parameters needed for the ValidateFile custom event
        /// </summary>
        /// <param name="parentEvent"></param>
        /// <returns>Returns a ParameterTemplateCollection</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            // Path takes a File input and FileName plain text. Both are required, start with a
            // null default, and carry the validation suffixes _folderPath and _file respectively.
            List<ParameterTemplate> parameterTemplates =
            [
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.File, null!, $"Indique la ruta", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true, suffixes: ["_folderPath"])),
                new ParameterTemplateEmbeddedVariable("FileName", InputTypes.Text, null!, "Indique el nombre del fichero o directorio", parentEvent, validationParameters:new ParameterValidationParameters(isRequired: true, suffixes: ["_file"]))
            ];
            parameters.AddRange(parameterTemplates);
            return parameters;
        }

        /// <summary>
        /// Generate groups for the IDE event.
        /// </summary>
        /// <returns>A collection of parameter groups for the IDE event.</returns>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = [];
            ParameterGroup groupIn = new("In");
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("FileName", "File name", "Name of the file", true, true));

            // Only the In group is returned, and no Common group is created here.
            parameterGroups.Add(groupIn);
            return parameterGroups;
        }
    }
}
