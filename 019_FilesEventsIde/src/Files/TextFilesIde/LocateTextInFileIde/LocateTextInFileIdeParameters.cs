/*
 * Supplies the three parameter templates and the single General group that the LocateTextInFile
 * event shows in the editor. LocateTextInFileIde adds both in LoadActivityParametersDefault. When
 * loading from JSON it then updates Path, TextToSearch and MatchUppercase by these exact names.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace FilesEventsIde.Files.TextFilesIde.LocateTextInFileIde
{
    public class LocateTextInFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent) 
        {
            ParameterTemplateCollection EventParameters = new ParameterTemplateCollection();

            // Path and TextToSearch are embedded-variable templates tied to parentEvent, and only
            // Path lists "_filePath" in its validation parameters. MatchUppercase is a plain
            // boolean template with false where the others pass null.
            List <ParameterTemplate> activityParameters = [
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.Filepath, null, "Introduzca la ruta del archivo...", parentEvent, new ParameterValidationParameters(true, false, null, [ "_filePath" ])),
                new ParameterTemplateEmbeddedVariable("TextToSearch", InputTypes.String, null, "Introduzca el texto a buscar en el fichero...", parentEvent, new ParameterValidationParameters(true, false)),
                new ParameterTemplate("MatchUppercase", InputTypes.Boolean, false, "Match Upper Case?"),
            ];

            EventParameters.AddRange(activityParameters);

            return EventParameters;
        }

        public static ParameterGroupCollection Groups() {

            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();

            ParameterGroup mainParameters = new ParameterGroup("General", true);
            // Each leaf's first argument repeats a template name from Parameters, so the two must
            // be renamed together.
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("TextToSearch", "Text to search", "Text to search in file", true, true));
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("MatchUppercase", "Match Upper Case", "Match Upper Case", true, true));

            parameterGroups.Add(mainParameters);

            return parameterGroups;
        }
    }
}
