/*
 * Supplies the Download file event's editor parameters: three embedded-variable inputs, for the
 * file URL, the destination folder and the new file name, and one "In" group that shows them with
 * labels and descriptions. The template names, the group-leaf names and the keys
 * DownloadFileIde.LoadValuesFromJson writes must all stay identical.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.EventData;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Parser;

namespace FilesEventsIde.Files.DownloadFileIde
{
    public class DownloadFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // Each template takes a name, an input type (Text or Folder), a placeholder prompt,
            // the owning event and validation settings. The last list in the settings holds one
            // tag: _url, _folderPath or _file.
            var embedded = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable("FileURL", InputTypes.Text,null, "Introduzca la url...", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_url"} )),
                new ParameterTemplateEmbeddedVariable("DestinationFolder", InputTypes.Folder, null, "Introduzca la carpeta donde descargar el fichero....", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_folderPath"} )),
                new ParameterTemplateEmbeddedVariable("NewFileName", InputTypes.Text,null, "Introduzca el nombre del fichero ...", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_file"} )),
            
            };
            // Returns a new collection on every call, so each event instance gets its own
            // templates.
            parameters.AddRange(embedded);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection list = new ParameterGroupCollection();

            // Each leaf pairs a template name with a display label and a description. They are
            // added in the order URL, folder, file name.
            ParameterGroup pg_in = new ParameterGroup("In");
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("FileURL", "File url", "Url of the file"));
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("DestinationFolder", "Destination folder", "Folder where the file is saved"));
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("NewFileName", "File name", "Name for the file"));
           
            list.Add(pg_in);

            return list;
        }
    }
}
