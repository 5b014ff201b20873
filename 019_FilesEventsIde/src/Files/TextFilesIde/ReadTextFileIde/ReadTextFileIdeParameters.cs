/*
 * Defines the two editor parameters of the read-text-file event and their single display group.
 * Parameters returns a required file path and a required name for the string variable that
 * receives the file's text. Groups lists both under General. The leaf ids come from nameof on the
 * runtime parameter properties, so they must match the template names that the event class looks
 * up.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace FilesEventsIde.Files.TextFilesIde.ReadTextFileIde
{
    public class ReadTextFileIdeParameters
    {
        #region MAIN PARAMETERS
        /// <summary>
        /// The parentEvent argument goes into both templates.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Path is required, is not required to be a variable, and is limited to the
            // "_filePath" type. TextVariableName is named with nameof, starts as an empty string
            // rather than null, is typed "String" and is required.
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
                new ParameterTemplateVariable(
                    nameof(FilesEvents.Files.TextFiles.ReadTextFile.ReadTextFileParameters.TextVariableName),
                    DataModels.InputTypes.StringVariable,
                    "",
                    "Indique el nombre de la variable...",
                    "String",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters()
                    {
                        Required = true,
                        VariableRequired = false,
                    }
                )
            ];

            parameters.AddRange(parametersList);

            return parameters;
        }
        #endregion
        #region GROUPS
        /// <summary>
        /// There is only a General group; the output variable is not split into an Out group here.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            //Return a collection of parameter groups
            ParameterGroupCollection parameterGroups = [];

            ParameterGroup generalGroup = new("General", true);

            // Both leaves use nameof, so renaming the runtime properties renames the leaf ids too.
            // They resolve to "Path" and "TextVariableName".
            generalGroup.ParameterLeaves.Add(new(nameof(FilesEvents.Files.TextFiles.ReadTextFile.ReadTextFileParameters.Path), "Path", "Path"));
            generalGroup.ParameterLeaves.Add(new(nameof(FilesEvents.Files.TextFiles.ReadTextFile.ReadTextFileParameters.TextVariableName), "Extracted Text variable", "Extracted text variable"));

            parameterGroups.Add(generalGroup);

            return parameterGroups;
        }
        #endregion
    }
} 
