/*
 * Static factories for the Get Folders event's editor. Parameters builds the Path and VariableName
 * templates bound to the owning event, and Groups arranges both of them under a single In group.
 * GetFoldersIde adds both results to its own collections.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;

namespace FilesEventsIde.Folders.GetFoldersIde;

public class GetFoldersIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var activityParametersTemplate = new ParameterTemplateCollection();


        // Path is an embedded-variable folder input whose validation accepts the _folderPath
        // suffix. VariableName is a dropdown-textbox choice of a String variable, and its
        // validation is built with true. Each placeholder is a Spanish hint asking for the path or
        // the variable name.
        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateEmbeddedVariable(
                name: "Path",
                inputType: InputTypes.Folder,
                null,
                "Introduzca la ruta de la que quiere recuperar las carpetas...",
                parentEvent: parentEvent,
                validationParameters: new DataModels.Parameters.ParameterValidationParameters(
                    suffixes: ["_folderPath"])),
            
            new ParameterTemplateVariable(
                name: "VariableName",
                inputType: InputTypes.DropDownTextBox,
                null,
                "Indique el nombre de la variable...",
                "String",
                parentEvent: parentEvent,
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

        // Leaf names must equal the template names above, or the leaf will not match a parameter.
        // Both leaves sit in the In group, with no Out group.
        var incoming = new DataModels.Parameters.ParameterGroup(name: "In", true);
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("Path", "Path", "Path"));
        incoming.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("VariableName", "Variable name", "Variable where the value is stored"));

        groups.Add(incoming);

        return groups;
    }
}
