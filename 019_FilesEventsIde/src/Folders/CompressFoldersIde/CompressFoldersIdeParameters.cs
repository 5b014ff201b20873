/*
 * Factories for the CompressFolders editor: Parameters returns five input templates, and Groups
 * lists them as leaves of one In group in the same order. The leaf names repeat the template
 * names, so renaming a field means changing both methods.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace FilesEventsIde.Folders.CompressFoldersIde
{
    /// <summary>
    /// Represents the parameters for compressing folders in the IDE.
    /// </summary>
    public static class CompressFoldersIdeParameters
    {
        /// <summary>
        /// Create the parameters needed for the CompressFolders custom event
        /// </summary>
        /// <param name="parentEvent"></param>
        /// <returns>Returns a ParameterTemplateCollection</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            // Path and DestinationFolder are required File inputs with the _folderPath suffix, and
            // ZipName is a required text field. FolderNames is a plain ParameterTemplate of type
            // Texts that starts as an empty list, not a null default. CompressFormat is a
            // drop-down that defaults to zip, offers zip and rar, and has no validation
            // parameters.
            List<ParameterTemplate> parameterTemplates = new()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.File, null!, "Seleccione la ruta de las carpetas...", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true, suffixes: ["_folderPath"])),
                new ParameterTemplate("FolderNames", InputTypes.Texts, new List<string>(), "Seleccione el nombre de las carpetas...", true, validationParameters: new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplateEmbeddedVariable("DestinationFolder", InputTypes.File,null!, "Introduzca la carpeta donde descomprimir el fichero...", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true, suffixes: ["_folderPath"])),
                new ParameterTemplateEmbeddedVariable("ZipName", InputTypes.Text, null!, "Introduzca el nombre del fichero comprimido...", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplate("CompressFormat", InputTypes.DropDown, "zip", "Introduzca el tipo de fichero resultante...", dropDownItem: new DropDownItem(["zip",
                    "rar"], false, false))

            };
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
            // The leaf order follows the template order: Path, FolderNames, DestinationFolder,
            // ZipName, CompressFormat.
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("FolderNames", "Folder names", "Name of the folders to compress", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("DestinationFolder", "Destination folder", "Folder of destination", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("ZipName", "Zip name", "Name of the zip file", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("CompressFormat", "Compress format", "Format of compression", true, true));

            // A single group is returned, and every template above is placed in it.
            parameterGroups.Add(groupIn);
            return parameterGroups;
        }
    }
}
