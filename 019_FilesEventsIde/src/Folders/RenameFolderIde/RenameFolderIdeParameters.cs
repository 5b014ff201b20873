using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Folders.CopyFolder;
using FilesEvents.Folders.RenameFolder;
using System.Collections.Generic;

namespace FilesEventsIde.Folders.RenameFolderIde
{
    public class RenameFolderIdeParameters()
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> InParameters = new()
            {
                new ParameterTemplateEmbeddedVariable(
                    parameterName: RenameFolderParameters.Path,
                    parameterType: InputTypes.EmbeddedVariable,
                    parameterData: null,
                    parameterDescription: "Select folder",
                    parameterParentEvent: parentEvent,
                    parameterValidation: new ParameterValidationParameters(
                        required: true,
                        contentType: null,
                        otherValidations: ["_folderPath"]))
                ,
               new ParameterTemplateEmbeddedVariable(
                    parameterName: RenameFolderParameters.FolderName,
                    parameterType: InputTypes.PlainTextLine,
                    parameterData: null,
                    parameterDescription: "Old folder name",
                    parameterParentEvent: parentEvent,
                    parameterValidation: new ParameterValidationParameters(
                        required: true,
                        contentType: null)),
                new ParameterTemplateEmbeddedVariable(
                    parameterName: RenameFolderParameters.NewFolderName,
                    parameterType: InputTypes.PlainTextLine,
                    parameterData: null,
                    parameterDescription: "New folder name",
                    parameterParentEvent: parentEvent,
                    parameterValidation: new ParameterValidationParameters(
                        required: true,
                        contentType: null))
            };

            parameters.AddRange(InParameters);
            return parameters;
        }
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new  ParameterGroupCollection();

            ParameterGroup parameterGroupIn = new ParameterGroup(name: "In", separator: true);
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(name: RenameFolderParameters.Path, displayName: "Path", tooltip: "Path", show: true, visible: true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(name: RenameFolderParameters.FolderName, displayName: "Folder Name", tooltip: "Folder Name", show: true, visible: true));
           
            ParameterGroup parameterGroupOut = new ParameterGroup(name: "Out", separator: true);
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf(name: RenameFolderParameters.NewFolderName, displayName: "New folder name", tooltip: "New name of the folder", show: true, visible: true));
            

            parameterGroupCollection.Add(parameterGroupIn);
            parameterGroupCollection.Add(parameterGroupOut);

            return parameterGroupCollection;
        }
    }
}
