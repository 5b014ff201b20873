/*
 * Supplies the parameter templates and display groups for the save-as event. Parameters builds one
 * template per editable setting, each bound to the owning event. Groups arranges those settings by
 * name into In, Out and Specific sections. The names used here, in the leaves and in
 * XMLSaveAsIde.LoadValuesFromJson are linked only by their string, so renaming one means renaming
 * all three.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace XMLEventsIde.XMLSaveAsIde
{
    public class XMLSaveAsIdeParameters
    {
        /// <summary>
        /// Builds four templates. The first is a drop-down of variables restricted to type
        /// XmlDocument. Next are a folder drop-down and a text box; both accept embedded variables
        /// and validate against _folderPath and _file respectively. Last is an Overwrite checkbox
        /// that starts at false and carries no validation. A new collection is returned on every
        /// call.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent) =>
            [
                new ParameterTemplateVariable(
                    "DocumentVariableName",
                    inputType: InputTypes.InputVariableDropDown,
                    default!,
                    placeholder: "Enter the name of the document variable...",
                    variableType: "XmlDocument",
                    parentEvent: parentEvent,
                    default!,
                    validationParameters: new ParameterValidationParameters { ValidateVariable = true }
                ),
                new ParameterTemplateEmbeddedVariable(
                    "Path",
                    inputType: InputTypes.InputFolderDropDown,
                    default!,
                    placeholder: "Introduzca la ruta del documento de XML...",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters { ValidateVariable = true, Variables = ["_folderPath"] }
                ),
                new ParameterTemplateEmbeddedVariable(
                    "FileName",
                    inputType: InputTypes.InputText,
                    default!,
                    placeholder: "Introduzca el nombre del archivo...",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters { ValidateVariable = true, Variables = ["_file"] }
                ),
                new ParameterTemplate(
                    "Overwrite",
                    inputType: InputTypes.InputCheckBox,
                    false,
                    placeholder: "Overwrite?"
                ),
            ];

        public static ParameterGroupCollection Groups()
        {
            // All three groups are created fresh on each call. The first argument of each leaf is
            // the template name it displays.
            var inputGroup = new ParameterGroup("In", true);
            var outputGroup = new ParameterGroup("Out", true);
            var specific = new ParameterGroup("Specific", true);


            inputGroup.ParameterLeaves.Add(
                new("DocumentVariableName", "Document variable name", "Document variable Name", true)
            );
            // Path and FileName are placed under Out, while the document variable is under In.
            outputGroup.ParameterLeaves.Add(
                new("Path", "Path", "Path", true)
            );
            outputGroup.ParameterLeaves.Add(
                new("FileName", "Filename", "Filename", true)
            );
            specific.ParameterLeaves.Add(
                new("Overwrite", "Overwrite?", "Overwrite?", true)
            );

            // The groups are returned in the order In, Out, Specific.
            return [inputGroup, outputGroup, specific];
        }
    }
}
