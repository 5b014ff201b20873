/*
 * Builds the rename-file editor inputs: a folder template, two string templates for the current
 * and new names, and groups placing Path and FileName under In and NewFileName under Out.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Files.RenameFile;
using Parser;

namespace FilesEventsIde.Files.RenameFileIde
{
    public class RenameFileIdeParameters
    {
        #region Parameters
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Only Path carries validation parameters, tagged _folderPath; FileName and
            // NewFileName are built without them.
            ParameterTemplateCollection parameters = new ParameterTemplateCollection
            {
                new ParameterTemplateEmbeddedVariable(nameof(RenameFileParameters.Path), InputTypes.Folders, null, "Select folder", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true, false, null, new List<string>() { "_folderPath" })), 
                new ParameterTemplateEmbeddedVariable(nameof(RenameFileParameters.FileName), InputTypes.String, null, "Old file name", parentEvent: parentEvent), 
                new ParameterTemplateEmbeddedVariable(nameof(RenameFileParameters.NewFileName), InputTypes.String, null, "Introduzca el nuevo nombre ...", parentEvent: parentEvent), 
            };

            return parameters;
        }
        /// <summary>
        /// Group names come from nameof on InOut members, yielding the strings In and Out.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection
            {
                new ParameterGroup(nameof(InOut.In))
                {
                    // Brace assignment without new adds to the existing ParameterLeaves
                    // collection, so ParameterGroup has to create it; the first argument of each
                    // leaf must match a template name from Parameters.
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf(nameof(RenameFileParameters.Path), nameof(RenameFileParameters.Path), nameof(RenameFileParameters.Path)),
                        new ParameterGroupLeaf(nameof(RenameFileParameters.FileName), "File name", "File name"),
                    }
                },
                new ParameterGroup(nameof(InOut.Out))
                {
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf(nameof(RenameFileParameters.NewFileName), "New file name", "New name of the file"),
                    }
                }
            };
            return groups;
        }
        #endregion
    }
}
