/*
 * Declares the copy-folder parameter inputs and how they are grouped for display in the editor.
 * Parameters builds four templates whose names come from nameof on CopyFolderParameters, and
 * Groups places a leaf for each of those names under one "In" group. CopyFolderIde appends both
 * results during default loading and later writes saved values into the templates by the same
 * names.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using FilesEvents.Files.CopyFile;
using FilesEvents.Folders.CopyFolder;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;

namespace FilesEventsIde.Folders.CopyFolderIde
{
    public class CopyFolderIdeParameters 
    {
        /// <summary>
        /// parentEvent is passed to every embedded-variable template, so those inputs are bound to
        /// the event that owns them.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // The two folder inputs use a folder browser with a "_folderPath" suffix in their
            // validation, the name input is a plain string, and Overwrite is a standard checkbox
            // that defaults to false.
            List<ParameterTemplate> parametersAux = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(nameof(CopyFolderParameters.Path), InputTypes.FolderBrowser, null, "Seleccione carpeta...", parentEvent, new ParameterValidationParameters(true, suffixes: new List<string>(){ "_folderPath" })),

                new ParameterTemplateEmbeddedVariable(nameof(CopyFolderParameters.FolderName), InputTypes.String, null, "Nombre de la carpeta a copiar...", parentEvent,
                new ParameterValidationParameters(true)),

                new ParameterTemplateEmbeddedVariable(nameof(CopyFolderParameters.DestinationFolder), InputTypes.FolderBrowser, null, "Introduzca la ruta donde copiar la carpeta...", parentEvent,
                new ParameterValidationParameters(true, suffixes: new List<string>(){ "_folderPath" })),

                new ParameterTemplate(nameof(CopyFolderParameters.Overwrite), InputTypes.Checkbox, false, "Overwrite?")
            };

            parameters.AddRange(parametersAux);

            return parameters;
        }

        /// <summary>
        /// Every leaf reuses a template name through nameof, so a renamed runtime property renames
        /// both the template and its leaf.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup groupParamIn = new ParameterGroup("In");

            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CopyFolderParameters.Path), "Path", "Path", true, true));
            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CopyFolderParameters.FolderName), "Folder name", "Name of the folder to copy", true, true));
            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CopyFolderParameters.DestinationFolder), "Destination folder", "Folder of destination", true, true));
            // All four leaves pass true for both trailing flags.
            groupParamIn.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CopyFolderParameters.Overwrite), "Overwrite", "If checked, overwrites already existing files", true, true));

            groups.Add(groupParamIn);

            return groups;
        }
    }
}
