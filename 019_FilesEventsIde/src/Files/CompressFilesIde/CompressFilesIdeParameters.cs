/*
 * Builds the editor's input fields for the compress-files event and the single group that shows
 * them. Parameters creates five templates in this order: source folder, file names, destination
 * folder, archive name and format. Groups lists one leaf for each under a group named "In". The
 * two are tied only by the name strings, which must also match the keys CompressFilesIde uses in
 * LoadValuesFromJson.
 */
using System.Collections.Generic;

using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

using DataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Files.CompressFilesIde
{
    public static class CompressFilesIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> pTemp = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.OpenFolderDialog, null, "Seleccione la ruta de los ficheros...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_folderPath"})),
                new ParameterTemplate("FileNames", InputTypes.Text, new List<string>(), "Seleccione el nombre de los ficheros...", true, null, default, default, 
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_file"})),
                new ParameterTemplateEmbeddedVariable("DestinationFolder", InputTypes.OpenFolderDialog, null, "Introduzca la carpeta donde descomprimir el fichero...", parentEvent,
                    new ParameterValidationParameters(true, suffixes: new List<string> {"_folderPath"})),
                new ParameterTemplateEmbeddedVariable("ZipName", InputTypes.Text, null, "Introduzca el nombre del fichero comprimido...", parentEvent,
                    new ParameterValidationParameters(true)),
                new ParameterTemplate("CompressFormat", InputTypes.DropDown, "zip", "Introduzca el tipo de fichero resultante...", false, null, default, 
                    new DataModels.DropDownItem(new List<string> { "zip", "rar"}, false, false), default),
            };

            parameters.AddRange(pTemp);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            // Every leaf passes true for both flags, and its first argument repeats a template
            // name from Parameters.
            ParameterGroup parameterGroup = new ParameterGroup("In", true);
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("FileNames", "File names", "Name of the files to compress", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("DestinationFolder", "Destination folder", "Folder of destination", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ZipName", "Zip name", "Name of the zip file", true, true));
            parameterGroup.ParameterLeaves.Add(new ParameterGroupLeaf("CompressFormat", "Compress format", "Format of compression", true, true));
            parameterGroups.Add(parameterGroup);

            return parameterGroups;
        }
    }
}
