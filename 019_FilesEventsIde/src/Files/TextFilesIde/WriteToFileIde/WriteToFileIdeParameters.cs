/*
 * Defines the editor parameters for the write-to-file event and their display group. Parameters
 * returns a required file path, the required text to write and a CreateFile switch that starts as
 * false. Groups lists all three, in that order, under one General group. The literal names here
 * serve as both template names and leaf ids, so any change has to be made in both places.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace FilesEventsIde.Files.TextFilesIde.WriteToFileIde
{
    public class WriteToFileIdeParameters
    {
        #region MAIN PARAMETERS
        /// <summary>
        /// The two embedded-variable templates receive the event as parentEvent.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Path is limited to the "_filePath" type. Path and TextToWrite are required but need
            // not be variables. TextToWrite uses a text area, and CreateFile is a checkbox switch
            // defaulting to false.
            List<ParameterTemplate> parametersList =
            [
                new ParameterTemplateEmbeddedVariable(
                    "Path",
                    DataModels.InputTypes.String,
                    null,
                    "Introduzca la ruta del archivo...",
                    parentEvent,
                    new ParameterValidationParameters()
                    {
                        Required = true,
                        VariableRequired = false,
                        PathTypes = ["_filePath"],
                    }
                ),
                new ParameterTemplateEmbeddedVariable(
                    "TextToWrite",
                    DataModels.InputTypes.TextArea,
                    null,
                    "Introduzca el texto a escribir en el fichero...",
                    parentEvent,
                    new ParameterValidationParameters()
                    {
                        Required = true,
                        VariableRequired = false,
                    }
                ),
                new(   
                    "CreateFile",
                    DataModels.InputTypes.CheckboxSwitch,
                    false,
                    "Create File?"
                )
            ];

            // The templates are added in list order: Path, TextToWrite, CreateFile.
            parameters.AddRange(parametersList);

            return parameters;
        }
        #endregion
        #region GROUPS
        /// <summary>
        /// This event has no output variable, so a single General group holds every parameter.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            //Return a collection of parameter groups
            ParameterGroupCollection parameterGroups = [];

            ParameterGroup generalGroup = new("General", true);

            // The leaf ids "Path", "TextToWrite" and "CreateFile" repeat the template names
            // exactly.
            generalGroup.ParameterLeaves.Add(new("Path", "Path", "Path"));
            generalGroup.ParameterLeaves.Add(new("TextToWrite", "Text to write", "Text to write in file"));
            // The description text says that checking the box creates the file.
            generalGroup.ParameterLeaves.Add(new("CreateFile", "CreateFile", "If checked, create file"));

            parameterGroups.Add(generalGroup);

            return parameterGroups;
        }
        #endregion
    }
} 
