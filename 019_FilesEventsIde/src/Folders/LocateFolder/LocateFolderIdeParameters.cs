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
                defaultValueM: null,
                text: "Introduzca la ruta inicial desde donde quiere comenzar la búsqueda...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    doesNotContainCharacters: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable(
                name: "FolderName",
                inputType: InputTypes.String,
                defaultValueM: null,
                text: "Introduzca el nombre del fichero o carpeta a buscar...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters()),
            new ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.DropDownTextBox,
                defaultValueM: null,
                parentEvent: parentEvent,
                requieredVarType: "String",
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    onlyExistingVariables: true)
            ),
            
            ];

        activityParametersTemplate.AddRange(parameters);

        return activityParametersTemplate;

    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();

        var incoming = new DataModels.Parameters.ParameterGroup(name: "In", isCollapsed: true);
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "InitialFolder", parameterLabel: "Initial folder", parameterDescriptionLabel: "Folder where the search starts"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "FolderName", parameterLabel: "Folder name", parameterDescriptionLabel: "Folder to locate"));

        var outgoing = new DataModels.Parameters.ParameterGroup(name: "Out", isCollapsed: true);
        outgoing.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "VariableName", parameterLabel: "Variable name", parameterDescriptionLabel: "Variable where the result is stored"));


        groups.Add(incoming);
        groups.Add(outgoing);

        return groups;
    }
}
