/*
 * Supplies the create-file event's five input fields and the group that displays them. Parameters
 * builds templates for the target folder, file name and extension, plus two switches, Overwrite
 * and CreatePath. Groups lists one leaf per template, in the same order, under a group named
 * "General" rather than "In". Each leaf's first argument is the name of the template it points to.
 */
using System.Collections.Generic;

using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

using DataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Files.CreateFileIde
{
    public class CreateFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> pTemp = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.OpenFolderDialog, null, "Seleccione carpeta...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_folderPath"})),
                new ParameterTemplateEmbeddedVariable("FileName", InputTypes.Text,
                    null, "Nombre del archivo a crear...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_file"})),
                new ParameterTemplateEmbeddedVariable("Extension", InputTypes.Text,
                    null, "Introduzca la extensión del fichero...", parentEvent,
                    new ParameterValidationParameters(true)),
                new ParameterTemplate("Overwrite", InputTypes.Bool, false, "Overwrite?", false, null, default, default),
                new ParameterTemplate("CreatePath", InputTypes.Bool, false, "CreatePath?", false, null, default, default),
            };

            parameters.AddRange(pTemp);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            // Every leaf passes true for both flags, as in the other file events.
            ParameterGroup parameterGroup = new ParameterGroup("General", true);
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("FileName", "File name", "Name of the file to copy", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Extension", "Extension", "File extension", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Overwrite", "Overwrite", "If checked, overwrites already existing file", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("CreatePath", "CreatePath", "If checked, create path", true, true));
            parameterGroups.Add(parameterGroup);

            return parameterGroups;
        }
    }
}
