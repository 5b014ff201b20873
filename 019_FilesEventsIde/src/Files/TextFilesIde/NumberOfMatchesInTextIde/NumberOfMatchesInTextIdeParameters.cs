/*
 * Defines the editor parameters for the number-of-matches-in-text event and how they are grouped
 * on screen. Parameters returns four templates: a required file path, a required search text, a
 * match-case switch and the name of the integer variable that receives the count. Groups places
 * the first three under General and the output variable under Out. Template names and leaf ids
 * must match, because the event class looks values up by these same strings.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;

namespace FilesEventsIde.Files.TextFilesIde.NumberOfMatchesInTextIde
{
    public class NumberOfMatchesInTextIdeParameters
    {
        #region MAIN PARAMETERS
        /// <summary>
        /// The event is passed to each embedded-variable and variable template as parentEvent.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Path and TextToSearch are both required, but neither has to be a variable. Path is
            // limited to the "_filePath" path type. MatchUppercase defaults to false. The output
            // template takes its name from nameof, so it follows the runtime NumberOfMatches
            // property.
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
                    "TextToSearch",
                    DataModels.InputTypes.TextArea,
                    null,
                    "Introduzca el texto a buscar en el fichero...",
                    parentEvent,
                    new ParameterValidationParameters()
                    {
                        Required = true,
                        VariableRequired = false,
                    }
                ),
                new(   
                    "MatchUppercase",
                    DataModels.InputTypes.CheckboxSwitch,
                    false,
                    "Match Upper Case?"
                ),
                new ParameterTemplateVariable(
                    nameof(FilesEvents.Files.TextFiles.NumberOfMatchesInText.NumberOfMatchesInTextParameters.NumberOfMatches),
                    DataModels.InputTypes.StringVariable,
                    null,
                    "Indique el nombre de la variable donde guardar el número de coincidencias",
                    "Integer",
                    parentEvent
                )
            ];

            // The list is copied into the collection in order: Path, TextToSearch, MatchUppercase,
            // NumberOfMatches.
            parameters.AddRange(parametersList);

            return parameters;
        }
        #endregion
        #region GROUPS
        public static ParameterGroupCollection Groups()
        {
            //Return a collection of parameter groups
            ParameterGroupCollection parameterGroups = [];

            ParameterGroup generalGroup = new("General", true);

            generalGroup.ParameterLeaves.Add(new("Path", "Path", "Path"));
            generalGroup.ParameterLeaves.Add(new("TextToSearch", "Text to search", "Text to search in file"));
            generalGroup.ParameterLeaves.Add(new("MatchUppercase", "Match Upper Case", "Match Upper Case"));

            // The output variable sits in its own Out group, apart from the inputs.
            ParameterGroup outGroup = new("Out", true);

            // Unlike the General leaves, this leaf is given only an id and a label.
            outGroup.ParameterLeaves.Add(new("NumberOfMatches", "Variable name for number of matches"));

            // General is added before Out, so it comes first in the collection.
            parameterGroups.Add(generalGroup);
            parameterGroups.Add(outGroup);

            return parameterGroups;
        }
        #endregion
    }
} 
