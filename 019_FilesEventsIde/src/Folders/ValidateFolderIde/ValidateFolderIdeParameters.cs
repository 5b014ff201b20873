/*
 * Defines the validate-folder inputs: a folder path and a folder name, gathered into a single "In"
 * display group. Template and leaf names both come from nameof on ValidateFolderParameters, so
 * they match the keys that ValidateFolderIde serializes and restores.
 */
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

            // Path is an EmbeddedVariable input validated with the suffix "_folderPath".
            // FolderName is a plain text line. Both templates pass true as the first validation
            // argument and set no rules.
            List<ParameterTemplate> InParameters = new()
            {
                new ParameterTemplateEmbeddedVariable(
                    nameof(ValidateFolderParameters.Path),
                    InputTypes.EmbeddedVariable,
                    null,
                    "Path of the folder",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        validationRules: null,
                        suffixes: ["_folderPath"]))
                ,
               new ParameterTemplateEmbeddedVariable(
                    nameof(ValidateFolderParameters.FolderName),
                    InputTypes.PlainTextLine,
                    null,
                    "Name of the folder",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        validationRules: null))
            };

            parameters.AddRange(InParameters);
            return parameters;
        }
        /// <summary>
        /// Builds just one group, "In". Both templates appear in it, named to match the templates
        /// created in Parameters.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new  ParameterGroupCollection();

            ParameterGroup parameterGroupIn = new ParameterGroup(name: "In", true);
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(ValidateFolderParameters.Path), displayName: "Path", "Path", true, true));
            parameterGroupIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(ValidateFolderParameters.FolderName), displayName: "Folder name", "Name of the folder", true, true));
           
            parameterGroupCollection.Add(parameterGroupIn);
            

            return parameterGroupCollection;
        }
    }
}
