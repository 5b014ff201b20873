/*
 * Declares the inputs of the delete-folder event and their single display group. Parameters builds
 * two embedded-variable templates: Path, a folder browser validated with the "_folderPath" suffix,
 * and FolderName, a plain string. Groups puts a leaf for each of these under "In", using the same
 * nameof names so that leaves and templates line up.
 */
using System;
using System.Collections.Generic;
using FilesEvents.Folders.CopyFolder;
using FilesEvents.Folders.DeleteFolder;
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using FilesEvents.Files.CopyFile;
using DataModels;

namespace FilesEventsIde.Folders.DeleteFolderIde
{
    public class DeleteFolderIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> parametersAux = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(nameof(DeleteFolderParameters.Path), InputTypes.FolderBrowser, null, "Select the folder", parentEvent,
                new ParameterValidationParameters(true, suffixes: new List<string> { "_folderPath" })),

                new ParameterTemplateEmbeddedVariable(nameof(DeleteFolderParameters.FolderName), InputTypes.String, null, "Name of the folder to delete", parentEvent,
                new ParameterValidationParameters(true))
            };

            parameters.AddRange(parametersAux);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            // Only one group is created, so both inputs appear together under "In".
            ParameterGroup groupParamIn = new ParameterGroup("In");

            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(DeleteFolderParameters.Path), "Path", "Path", true, true));
            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(DeleteFolderParameters.FolderName), "Folder Name", "Folder Name", true, true));

            groups.Add(groupParamIn);

            return groups;
        }
    }
}
