/*
 * Supplies the editor definitions for the ConcatenateInFile event. Parameters builds four input
 * templates: a file path, the text to write and two boolean switches. Groups places all four in a
 * single General group for display. ConcatenateInFileIde calls both from
 * LoadActivityParametersDefault and later updates these entries by name, so the names here must
 * match the keys it indexes.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace FilesEventsIde.Files.TextFilesIde.ConcatenateInFileIde
{
    public class ConcatenateInFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent) 
        {
            ParameterTemplateCollection EventParameters = new ParameterTemplateCollection();

            // Path and TextToWrite are embedded-variable templates bound to parentEvent with
            // validation parameters, and only Path adds the "_filePath" entry to its validation
            // list. The two booleans are plain templates with false in the slot where the others
            // pass null.
            List <ParameterTemplate> activityParameters = [
                new ParameterTemplateEmbeddedVariable("Path", InputTypes.Filepath, null, "Introduzca la ruta del archivo...", parentEvent, new ParameterValidationParameters(true, false, null, [ "_filePath" ])),
                new ParameterTemplateEmbeddedVariable("TextToWrite", InputTypes.String, null, "Introduzca el texto a escribir en el fichero...", parentEvent, new ParameterValidationParameters(true, false)),
                new ParameterTemplate("AddNewLine", InputTypes.Boolean, false, "Add in new line?"),
                new ParameterTemplate("CreateFile", InputTypes.Boolean, false, "Create File?"),
            ];

            EventParameters.AddRange(activityParameters);

            return EventParameters;
        }

        public static ParameterGroupCollection Groups() {

            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();

            ParameterGroup mainParameters = new ParameterGroup("General", true);
            // Each leaf's first argument repeats a template name from Parameters, so renaming one
            // means renaming the other.
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path", true, true));
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("TextToWrite", "Text to write", "Text to write in file", true, true));
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("AddNewLine", "AddNewLine", "If checked, add text in new line", true, true));
            mainParameters.ParameterLeaves.Add(new ParameterGroupLeaf("CreateFile", "CreateFile", "If checked, create file", true, true));

            parameterGroups.Add(mainParameters);

            return parameterGroups;
        }
    }
}
