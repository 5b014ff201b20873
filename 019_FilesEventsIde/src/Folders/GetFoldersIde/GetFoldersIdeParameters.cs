using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Folders.GetFoldersIde;

public class GetFoldersIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var activityParametersTemplate = new ParameterTemplateCollection();


        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateEmbeddedVariable(
                name: "Path",
                inputType: InputTypes.Folder,
                defaultValueM: null,
                text: "Introduzca la ruta de la que quiere recuperar las carpetas...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    doesNotContainCharacters: ["_folderPath"])),
            
            new ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.DropDownTextBox,
                defaultValueM: null,
                text: "Indique el nombre de la variable...",
                requieredVarType: "String",
                parentEvent: parentEvent,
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
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "Path", parameterLabel: "Path", parameterDescriptionLabel: "Path"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf(name: "VariableName", parameterLabel: "Variable name", parameterDescriptionLabel: "Variable where the value is stored"));

        groups.Add(incoming);

        return groups;
    }
}
