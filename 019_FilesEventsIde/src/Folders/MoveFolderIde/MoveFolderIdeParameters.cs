/*
 * Static factories for the Move Folder event's editor. Parameters builds three embedded-variable
 * templates bound to the owning event: the source folder path, the folder name, and the
 * destination folder. Groups places the first two under In and the destination under Out. Both
 * folder-path inputs use the same _folderPath suffix validation.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;

namespace FilesEventsIde.Folders.MoveFolderIde;

public class MoveFolderIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var activityParametersTemplate = new ParameterTemplateCollection();

        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateEmbeddedVariable(
            name: "Path",
            inputType: DataModels.InputTypes.Folder,
            null,
            "Select folder",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                suffixes: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable(
            name: "FolderName",
            inputType: DataModels.InputTypes.String,
            null,
            "Select folder name",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters()),

            new ParameterTemplateEmbeddedVariable(
            name: "DestinationFolder",
            inputType: DataModels.InputTypes.Folder,
            null,
            "Select destination folder",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                suffixes: ["_folderPath"])
            )


            ];

        activityParametersTemplate.AddRange(parameters);

        return activityParametersTemplate;

    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();

        var incoming = new DataModels.Parameters.ParameterGroup(name: "In", true);
        // Leaf names Path and FolderName must match the template names above. Their descriptions
        // repeat the names.
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("Path", "Path", "Path"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("FolderName", "Folder Name", "FolderName"));


        // The destination folder is listed under the Out group, although it is entered the same
        // way as the inputs.
        var outgoing = new DataModels.Parameters.ParameterGroup(name: "Out", true);
        outgoing.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("DestinationFolder", "Destination folder", "Folder of destination"));


        groups.Add(incoming);
        groups.Add(outgoing);

        return groups;
    }




}
