/*
 * Supplies the copy-file event's input fields and the one group that displays them. Parameters
 * returns three templates: source path, destination folder and an overwrite switch. Groups lists a
 * leaf for each, in the same order, under "In". The names must match those read in CopyFileIde.
 */
using System.Collections.Generic;

using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

using DataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Files.CopyFileIde
{
    public class CopyFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> pTemp = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.OpenFolderDialogIfTypingFile, null, "Introduzca la ruta del archivo...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_filePath"})),
                new ParameterTemplateEmbeddedVariable("DestinationFolder", InputTypes.OpenFolderDialog, null, "Introduzca la ruta donde copiar la carpeta...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_folderPath"})),
                new ParameterTemplate("Overwrite", InputTypes.Bool, false, "Overwrite?", false, null, default, default),
            };

            parameters.AddRange(pTemp);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            ParameterGroup parameterGroup = new ParameterGroup("In", true);
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("DestinationFolder", "Destination folder", "Folder of destination", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Overwrite", "Overwrite", "If checked, overwrites already existing files", true, true));
            parameterGroups.Add(parameterGroup);

            return parameterGroups;
        }
    }
}
