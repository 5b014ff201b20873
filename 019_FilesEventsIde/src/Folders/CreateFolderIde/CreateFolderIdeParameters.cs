/*
 * Lists the two inputs of the create-folder event and divides them between display groups.
 * DestinationFolder is a folder-browser input validated with the "_folderPath" suffix, and
 * NewFolderName is a string input. In Groups, the destination goes under "In" and the new name
 * goes under a separate "out" group.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Folders.CreateFolder;
using System;
using System.Collections.Generic;

namespace FilesEventsIde.Folders.CreateFolderIde
{
    public class CreateFolderIdeParameters
    {
        /// <summary>
        /// Both templates are embedded variables bound to parentEvent, and each is built with
        /// validation whose first argument is true.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> parametersAux = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(nameof(CreateFolderParameters.DestinationFolder), InputTypes.FolderBrowser, null, "Introduzca la carpeta donde crear la/s carpeta/s...", parentEvent,
                new ParameterValidationParameters(true, suffixes: new List<string>(){ "_folderPath" })),

                new ParameterTemplateEmbeddedVariable(nameof(CreateFolderParameters.NewFolderName), InputTypes.String, null, "Introduzca el nombre de la carpeta a crear...", parentEvent,
                new ParameterValidationParameters(true)),
            };

            parameters.AddRange(parametersAux);

            return parameters;
        }

        /// <summary>
        /// Groups are added in the order "In" and then "out", and that is the order in which the
        /// returned collection holds them.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup groupParamIn = new ParameterGroup("In");

            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CreateFolderParameters.DestinationFolder), "Destination folder", "Folder of destination", true, true));

            // The group name is written in lowercase, unlike "In".
            ParameterGroup groupParamOut = new ParameterGroup("out");

            groupParamOut.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CreateFolderParameters.NewFolderName), "New folder name", "Name of the generated folder", true, true));

            groups.Add(groupParamIn);
            groups.Add(groupParamOut);

            return groups;
        }
    }
}
