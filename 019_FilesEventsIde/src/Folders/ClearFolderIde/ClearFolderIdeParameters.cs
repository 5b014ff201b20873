using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace FilesEventsIde.Folders.ClearFolderIde
{
    /// <summary>
    /// Represents the parameters for clearing a folder in the IDE.
    /// </summary>
    public static class ClearFolderIdeParameters
    {
        /// <summary>
        /// Create the parameters needed for the ClearFolder custom event
        /// </summary>
        /// <param name="parentEvent"></param>
        /// <returns>Returns a ParameterTemplateCollection</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            List<ParameterTemplate> parameterTemplates = new()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.File, null!, "Select the path of the folder", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true, suffixes: ["_folderPath"])),
                new ParameterTemplateEmbeddedVariable("FolderName", InputTypes.Text, null!, "Name of the folder to clear", parentEvent, validationParameters: new ParameterValidationParameters(isRequired: true))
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
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("FolderName", "Folder Name", "Folder Name", true, true));

            parameterGroups.Add(groupIn);
            return parameterGroups;
        }
    }
}
