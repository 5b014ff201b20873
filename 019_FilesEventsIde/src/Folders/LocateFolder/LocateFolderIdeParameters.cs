/*
 * Static factories for the Locate Folder event's editor. Parameters returns three templates tied
 * to the owning event: a starting folder, a name to search for, and a String variable for the
 * result. Groups splits them into an In group holding the two search inputs and an Out group
 * holding the result variable.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Folders.LocateFolder;

public class LocateFolderIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var activityParametersTemplate = new ParameterTemplateCollection();


        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateEmbeddedVariable(
                name: "InitialFolder",
                inputType: InputTypes.Folder,
                null,
                "Introduzca la ruta inicial desde donde quiere comenzar la búsqueda...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    suffixes: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable(
                name: "FolderName",
                inputType: InputTypes.String,
                null,
                "Introduzca el nombre del fichero o carpeta a buscar...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters()),
            new ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.DropDownTextBox,
                null,
                parentEvent: parentEvent,
                variableType: "String",
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    true)
            ),
            
            ];

        activityParametersTemplate.AddRange(parameters);

        return activityParametersTemplate;

    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();

        // Leaf names must match the template names. The second and third arguments are the label
        // and the description shown in the IDE.
        var incoming = new DataModels.Parameters.ParameterGroup(name: "In", true);
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("InitialFolder", "Initial folder", "Folder where the search starts"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("FolderName", "Folder name", "Folder to locate"));

        // Unlike Get Folders, the result variable is placed in a separate Out group.
        var outgoing = new DataModels.Parameters.ParameterGroup(name: "Out", true);
        outgoing.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("VariableName", "Variable name", "Variable where the result is stored"));


        groups.Add(incoming);
        groups.Add(outgoing);

        return groups;
    }
}
