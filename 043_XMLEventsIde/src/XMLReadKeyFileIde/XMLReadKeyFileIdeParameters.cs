/*
 * Builds the editor parameter templates and their grouping for the activity that reads a key from
 * an XML file. Parameters returns three input templates (Path, FileName, Key) followed by one
 * output template (OutputVariableName). Groups puts each of those names as a leaf under In,
 * Specific or Out. The first argument of each leaf repeats a template name, and that shared name
 * is what links the two lists.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;

namespace XMLEventsIde.XMLReadKeyFileIde
{
    public class XMLReadKeyFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Path is chosen through a path selector, while FileName and Key are text. All three
            // accept embedded variables and pass true as the first validation argument. Path and
            // FileName each also carry one extra validation tag.
            List<ParameterTemplate> inputParameters = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.SelectedPath, null, "Introduzca la ruta del documento de XML...", parentEvent,
                    new ParameterValidationParameters(true, false, null, new List<string>() { "_folderPath" })),
                new ParameterTemplateEmbeddedVariable("FileName", InputTypes.Text, null, "Introduzca el nombre del archivo...", parentEvent,
                    new ParameterValidationParameters(true, false, null, new List<string>() { "_file" })),
                new ParameterTemplateEmbeddedVariable("Key", InputTypes.Text, null, "Introduzca la clave a leer...", parentEvent, new ParameterValidationParameters(true))
            };

            // The output is declared as a variable of type "String", which receives the value read
            // for Key.
            List<ParameterTemplate> outputParameters = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable("OutputVariableName", InputTypes.Variable, null, "Introduzca el nombre de la variable del documento...", "String", parentEvent, null, false, new ParameterValidationParameters(true))
            };

            // Inputs are added before outputs, so that is the order of the returned collection.
            parameters.AddRange(inputParameters);
            parameters.AddRange(outputParameters);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection Groups = new ParameterGroupCollection();

            // In this method only the display layout is defined; each leaf's second and third
            // arguments are the label and the help text shown for that parameter.
            ParameterGroup inputParameters = new ParameterGroup("In");
            ParameterGroup outputParameters = new ParameterGroup("Out");
            ParameterGroup specificParameters = new ParameterGroup("Specific");


            inputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Path","Path", "Path of the Word document"));
            inputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("FileName","Filename", "Xml File Name"));
            specificParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Key","XMLParameters.Key", "Key"));
            outputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Key value variable name", "Variable where the key value will be stored"));

            // The groups are added In, Specific, Out, which is not the order they are declared
            // above. The order of the Add calls is what sets their sequence.
            Groups.Add(inputParameters);
            Groups.Add(specificParameters);
            Groups.Add(outputParameters);

            return Groups;
        }
    }
}
