/*
 * Builds the Locate file event's editor parameters: a starting folder, a file or folder name to
 * search for, and a string variable for the result. Unlike the other file events, its groups split
 * these into an "In" group for the two search inputs and an "Out" group for the result variable.
 * The leaf names must match the template names.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.EventData;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Parser;
using FilesEvents.Files.LocateFile;

namespace FilesEventsIde.Files.LocateFileIde
{
    public class LocateFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // InitialFolder and FileName are embedded variables tagged _folderPath and _file.
            // VariableName is a String variable template with no placeholder, and its validation
            // settings pass null where the others pass a tag list.
            var embedded = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable("InitialFolder", InputTypes.Folder, null, "Introduzca la ruta inicial desde donde quiere comenzar la búsqueda...", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_folderPath"} )),
                new ParameterTemplateEmbeddedVariable("FileName", InputTypes.Text,null, "Introduzca el nombre del fichero o carpeta a buscar...", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_file"} )),
                new ParameterTemplateVariable("VariableName", InputTypes.Text, null, null
                    ,null, "String", parentEvent, null, true, new ParameterValidationParameters(true, false, null,null ))
            };

           
            // Returns a collection created on each call, so each event gets its own templates.
            parameters.AddRange(embedded);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection list = new ParameterGroupCollection();

            // The search inputs go in "In": the folder to start from, then the name to find.
            ParameterGroup pg_in = new ParameterGroup("In");
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("InitialFolder", "Initial folder", "Folder where the search starts"));
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("FileName", "Filename", "File to locate"));

            // A separate "Out" group holds only the variable that receives the search result.
            ParameterGroup pg_out = new ParameterGroup("Out");
            pg_out.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Variable where the result is stored"));

            // "In" is added before "Out", which sets the order of the groups in the collection.
            list.Add(pg_in);
            list.Add(pg_out);

            return list;
        }
    }
}
