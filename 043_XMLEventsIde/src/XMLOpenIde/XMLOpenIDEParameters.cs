/*
 * Describes the inputs and output of an XML-opening event. Parameters builds templates for a
 * folder path, a file name and an output variable, all bound to the given parent event. Groups
 * lays the same three entries out, by matching name strings, into an "In" group and an "Out"
 * group. The methods share no state, can be called in either order, and each returns a new
 * collection.
 */
using CompoundDataModels.Events;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;


namespace XMLEventsIde.XMLOpenIde
{
    public class XMLOpenIdeParameters
    {
        /// <summary>
        /// Each call builds new template objects tied to parentEvent, so two events never share
        /// templates.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var parameters = new ParameterTemplateCollection();
            // Each template's first string reappears as the first argument of a leaf in Groups, so
            // rename both together.
            var parameterSet = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.FolderPath, null,"Introduzca la ruta del documento de XML...", parentEvent, new ParameterValidationParameters(true, false, null, new List<string> { "_folderPath" })),

                new ParameterTemplateEmbeddedVariable("FileName", InputTypes.Text , null, "Introduzca el nombre del archivo...",  parentEvent, new ParameterValidationParameters(true,false,null,new List<string>{"_file"})),

                new ParameterTemplateVariable("OutputVariableName", InputTypes.Variable, null, "Introduzca el nombre de la variable del documento...", "XmlDocument", parentEvent,null,false,new ParameterValidationParameters(true,false,null,null)),

            };
            parameters.AddRange(parameterSet);

            return parameters;

        }

        /// <summary>
        /// Builds only the layout; it creates no templates.
        /// </summary>
        public static ParameterGroupCollection Groups() 
        { 
            var parameterGroups = new ParameterGroupCollection();
            
                var tipoDocumento = new ParameterGroup("In", true);
              
                  var tipoDocumentoSaliente = new ParameterGroup("Out", true);

           
           


            tipoDocumento.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path of the Word document",true, true));
                tipoDocumento.ParameterLeaves.Add(new ParameterGroupLeaf("FileName", "Filename", "Xml File Name", true, true));

                // The output variable is the only entry in the "Out" group.
                tipoDocumentoSaliente.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Out document variable name", "Variable where the document will be stored", true, true));

            parameterGroups.Add(tipoDocumento);
            parameterGroups.Add(tipoDocumentoSaliente);

            return parameterGroups;
        }
    }

}
