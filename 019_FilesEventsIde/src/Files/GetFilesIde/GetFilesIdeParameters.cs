/*
 * Builds the Get files event's editor parameters: a folder input named Path and a string variable
 * named VariableName, both placed in one "In" group. GetFilesIde uses these names as keys when
 * restoring saved values.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.EventData;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Parser;

namespace FilesEventsIde.Files.GetFilesIde
{
    public class GetFilesIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();

            // Path is an embedded variable with a Folder input and the _folderPath tag.
            // VariableName is a variable template of type String whose validation settings pass
            // null where the other templates pass a tag list.
            var embedded = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.Folder, null, "Introduzca la ruta de la que quiere recuperar los ficheros...", parentEvent, new ParameterValidationParameters(true, false, null,new () {"_folderPath"} )),
                new ParameterTemplateVariable("VariableName", InputTypes.Text, null, "Indique el nombre de la variable...", "String", parentEvent, null, true, new ParameterValidationParameters(true, false, null,null ))
            };

            // A new collection is built on every call, so instances never share templates.
            parameters.AddRange(embedded);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection list = new ParameterGroupCollection();

            // VariableName sits in the "In" group here, although LocateFileIdeParameters puts its
            // VariableName under "Out".
            ParameterGroup pg_in = new ParameterGroup("In");
            // The label and the description are both simply "Path".
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path"));
            pg_in.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Variable where the value is stored"));
           
            list.Add(pg_in);

            return list;
        }
    }
}
