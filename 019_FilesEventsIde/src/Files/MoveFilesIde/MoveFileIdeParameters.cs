/*
 * Builds the editor inputs for the move-file event: three templates, each keyed by a
 * MoveFileParameters property name, and two groups that sort them into In and Out. The leaf keys
 * use the same nameof names, so each leaf refers to the template of that name.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Files.MoveFile;
using Parser;
using CompoundDataModels.Interfaces;

namespace FilesEventsIde.Files.MoveFilesIde
{
    public class MoveFileIdeParameters
    {
        #region Parameters
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Path and DestinationFolder take folder input and FileName takes a string; all three
            // carry validation parameters, the folders tagged _folderPath and the file name _file.
            ParameterTemplateCollection parameters = new ParameterTemplateCollection
            {
                new ParameterTemplateEmbeddedVariable(nameof(MoveFileParameters.Path), InputTypes.Folders, null, "Select folder", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true, false, null, new List<string>() { "_folderPath" })), 
                new ParameterTemplateEmbeddedVariable(nameof(MoveFileParameters.FileName), InputTypes.String, null, "Select File name", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true, false, null, new List<string>() { "_file" })), 
                new ParameterTemplateEmbeddedVariable(nameof(MoveFileParameters.DestinationFolder), InputTypes.Folders, null, "Select destination folder", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true, false, null, new List<string>() { "_folderPath" })), 
            };

            return parameters;
        }
        public static ParameterGroupCollection Groups()
        {
            // DestinationFolder alone goes to Out; Path and FileName are grouped as In.
            ParameterGroupCollection groups = new ParameterGroupCollection
            {
                new ParameterGroup(nameof(InOut.In))
                {
                    // Assigning with braces and no new adds to the ParameterLeaves collection the
                    // group already holds, so ParameterGroup must create it.
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf(nameof(MoveFileParameters.Path), nameof(MoveFileParameters.Path), nameof(MoveFileParameters.Path)),
                        new ParameterGroupLeaf(nameof(MoveFileParameters.FileName), "File Name", "File Name"),
                    }
                },
                new ParameterGroup(nameof(InOut.Out))
                {
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf(nameof(MoveFileParameters.DestinationFolder), "Destination folder", "Folder of destination"),
                    }
                }
            };
            return groups;
        }
        #endregion
    }
}
