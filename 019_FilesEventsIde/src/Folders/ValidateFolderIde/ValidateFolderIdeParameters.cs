using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Folders.ValidateFolder;
using System.Collections.Generic;

namespace FilesEventsIde.Folders.ValidateFolderIde
{
    public class ValidateFolderIdeParameters()
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> InParameters = new()
            {
                new ParameterTemplateEmbeddedVariable(
                    parameterName: ValidateFolderParameters.Path,
                    parameterType: InputTypes.EmbeddedVariable,
                    parameterData: null,
                    parameterDescription: "Path of the folder",
                    parameterParentEvent: parentEvent,
                    parameterValidation: new ParameterValidationParameters(
                        required: true,
                        contentType: null,
                        otherValidations: ["_folderPath"]))
                ,
               new ParameterTemplateEmbeddedVariable(
                    parameterName: ValidateFolderParameters.FolderName,
                    parameterType: InputTypes.PlainTextLine,
                    parameterData: null,
                    parameterDescription: "Name of the folder",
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
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(name: ValidateFolderParameters.Path, displayName: "Path", tooltip: "Path", show: true, visible: true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(name: ValidateFolderParameters.FolderName, displayName: "Folder name", tooltip: "Name of the folder", show: true, visible: true));
           
            parameterGroupCollection.Add(parameterGroupIn);
            

            return parameterGroupCollection;
        }
    }
}
