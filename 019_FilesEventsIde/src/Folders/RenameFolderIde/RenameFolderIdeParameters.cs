/*
 * Defines the rename-folder parameter templates and how they are grouped for display. Every
 * template and group leaf is named with nameof on RenameFolderParameters, so the names stay in
 * step with the properties that RenameFolderIde reads back from JSON. Parameters builds three
 * templates and Groups arranges them into an "In" group and an "Out" group.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Folders.CopyFolder;
using FilesEvents.Folders.RenameFolder;
using System.Collections.Generic;

namespace FilesEventsIde.Folders.RenameFolderIde
{
    /// <summary>
    /// Holds only static factories; the empty primary constructor carries no state.
    /// </summary>
    public class RenameFolderIdeParameters()
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // All three templates pass true as the first validation argument with no validation
            // rules. Only Path is an EmbeddedVariable input with the suffix "_folderPath". The two
            // name fields are plain single-line text inputs.
            List<ParameterTemplate> InParameters = new()
            {
                new ParameterTemplateEmbeddedVariable(
                    nameof(RenameFolderParameters.Path),
                    InputTypes.EmbeddedVariable,
                    null,
                    "Select folder",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        validationRules: null,
                        suffixes: ["_folderPath"]))
                ,
               new ParameterTemplateEmbeddedVariable(
                    nameof(RenameFolderParameters.FolderName),
                    InputTypes.PlainTextLine,
                    null,
                    "Old folder name",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        validationRules: null)),
                new ParameterTemplateEmbeddedVariable(
                    nameof(RenameFolderParameters.NewFolderName),
                    InputTypes.PlainTextLine,
                    null,
                    "New folder name",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        validationRules: null))
            };

            parameters.AddRange(InParameters);
            return parameters;
        }
        /// <summary>
        /// Returns two groups. "In" lists Path and FolderName, and "Out" lists NewFolderName.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new  ParameterGroupCollection();

            ParameterGroup parameterGroupIn = new ParameterGroup(name: "In", true);
            // The first argument of each leaf is the template name and must equal a template's
            // name. The display and second text strings are free text.
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(RenameFolderParameters.Path), displayName: "Path", "Path", true, true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(RenameFolderParameters.FolderName), displayName: "Folder Name", "Folder Name", true, true));
           
            ParameterGroup parameterGroupOut = new ParameterGroup(name: "Out", true);
            // NewFolderName is a template in Parameters, yet its leaf is placed in the "Out"
            // group.
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(RenameFolderParameters.NewFolderName), displayName: "New folder name", "New name of the folder", true, true));
            

            parameterGroupCollection.Add(parameterGroupIn);
            parameterGroupCollection.Add(parameterGroupOut);

            return parameterGroupCollection;
        }
    }
}
