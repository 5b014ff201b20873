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
            defaultValueM: null,
            text: "Select folder",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                doesNotContainCharacters: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable(
            name: "FolderName",
            inputType: DataModels.InputTypes.String,
            defaultValueM: null,
            text: "Select folder name",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters()),

            new ParameterTemplateEmbeddedVariable(
            name: "DestinationFolder",
            inputType: DataModels.InputTypes.Folder,
            defaultValueM: null,
            text: "Select destination folder",
            parentEvent: parentEvent,
            validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                doesNotContainCharacters: ["_folderPath"])
            )


            ];

        activityParametersTemplate.AddRange(parameters);

        return activityParametersTemplate;

    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();

        var incoming = new DataModels.Parameters.ParameterGroup(name: "In", isCollapsed: true);
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "Path", parameterLabel: "Path", parameterDescriptionLabel: "Path"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "FolderName", parameterLabel: "Folder Name", parameterDescriptionLabel: "FolderName"));


        var outgoing = new DataModels.Parameters.ParameterGroup(name: "Out", isCollapsed: true);
        outgoing.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "DestinationFolder", parameterLabel: "Destination folder", parameterDescriptionLabel: "Folder of destination"));


        groups.Add(incoming);
        groups.Add(outgoing);

        return groups;
    }




}
