/*
 * Holds the static definitions that SelectorsWebIde uses to build its editor: the parameter
 * templates, the groups that arrange them, and the button that opens the selector assistant.
 * Parameters creates one template per field, with its input type, default, placeholder and
 * validation. Groups then places those fields, by name, under In, Specific and Output.
 * AdvancedEditButton returns a render fragment for the assistant component. Template names are the
 * only link between these methods and the JSON loader, so renaming a field means changing it in
 * each place at once.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;

namespace SelectorsWebEventsIde.SelectorsWebIde;

/// <summary>
/// Every member is static and builds new objects on each call, so each event gets its own templates
/// and groups.
/// </summary>
public class SelectorsWebIdeParameters
{
    /// <summary>
    /// parentEvent is passed to every variable and embedded-variable template, but not to the plain
    /// ParameterTemplate entries such as TabUrl or Targets.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var eventParameters = new ParameterTemplateCollection();

        // The 20 values offered by the Action drop-down. The validation rules below refer to these
        // exact strings, so renaming an action means changing both this list and every rule that
        // names it.
        var actionItems = new List<string>
            { "NavigateTo", "Click", "CloseAlert", "CloseTab", "CloseWindow", "DoubleClick", 
            "GetAttribute", "GetSelectedOption", "GetSelectedValues", "IsSelected", "IsDisplayed",
            "IsEnabled", "MoveToElement", "Refresh", "Screenshot", "ScrollToBottom", "ScrollToTop",
            "Select", "Submit","Type" };
         // The leading empty string gives the drop-down a blank choice before Index, Text and
         // Value. The SelectorType template starts with a null default rather than any of these
         // values.
         var selectorTypeItems = new List<string>
            { "", "Index", "Text", "Value" };
     

        // BrowserVariableName is the only template given isRequired: true, and it picks a variable
        // of type BrowserData, while Output picks a String variable. Action starts on Click and is
        // not writable. Nine fields carry a rule keyed on Action that lists the actions they
        // belong to: Url with NavigateTo, Path and FileName with Screenshot, Text with Type, and
        // Output with GetSelectedOption, GetAttribute or GetSelectedValues. Url and TabUrl share
        // the _url suffix, Path uses _folderPath and FileName uses _file. Attributes starts as an
        // empty list, and Clipboard and CloseBrowser start unchecked.
        List<ParameterTemplate> datosAUsar = new()
        {
            new ParameterTemplateVariable(name: "BrowserVariableName",
                inputType: InputTypes.DropDown, placeholder: "Indique el nombre de la variable del navegador..",
                variableType: "BrowserData", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: true)),
            new ParameterTemplate(name: "Action",
                inputType: InputTypes.DropDown, defaultValue: "Click",
                dropDownItem: new DropDownItem(actionItems,
                    isWritable: false)),
            new ParameterTemplateEmbeddedVariable(name: "Url",
                inputType: InputTypes.String, placeholder: "URL a navegar", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(
                    isRequired: false,
                    validationRules:
                    new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "NavigateTo" ] }
                    }, suffixes: ["_url"])),
           
            new ParameterTemplateEmbeddedVariable("AttributeToRetrieve",
                inputType: InputTypes.String, placeholder: "Atributo a extraer del elemento",
                parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetAttribute" ] }
                    })),
            new ParameterTemplate(name: "SelectorType",
                inputType: InputTypes.DropDown, defaultValue: null,
                dropDownItem: new DropDownItem(selectorTypeItems,
                    isWritable: false)),
            new ParameterTemplateEmbeddedVariable("ItemToSelect",
                inputType: InputTypes.String, placeholder: "Item del desplegable a seleccionar",
                parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "Select" ] }
                    })),
             new ParameterTemplateEmbeddedVariable("Path",
                inputType: InputTypes.String, placeholder: "Indica la ruta donde guardar la captura de pantalla del método Screenshot", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules:
                    new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "Screenshot" ] }
                    }, suffixes: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable("FileName",
                inputType: InputTypes.String, placeholder: "Indica nombre del archivo de la captura de pantalla del método Screensho", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
               validationRules:
                   new Dictionary<string, List<dynamic>>
                   {
                        { "Action", [ "Screenshot" ] }
                   }, suffixes: ["_file"])),
               new ParameterTemplateEmbeddedVariable("Text",
                inputType: InputTypes.String, placeholder: "Texto a introducir en el elemento", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "Type" ] }
                    })),
            new ParameterTemplateEmbeddedVariable("ElementName",
                inputType: InputTypes.String,
                placeholder: "Atributo 'name' HTML del elemento a tratar", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetSelectedValues" ] }
                    })),
                     new ParameterTemplateEmbeddedVariable("ImageBase64",
                inputType: InputTypes.String,
                placeholder: "", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false,
                    validationRules: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetSelectedValues" ] }
                    })),
            new ParameterTemplate(name: "Attributes",
                inputType: InputTypes.List, defaultValue: new List<string>()),
            new ParameterTemplate(name: "TabUrl",
                inputType: InputTypes.String, placeholder: "Url de la pestaña en la que buscar el elemento web",
                validationParameters: new ParameterValidationParameters(
                    suffixes: ["_url"])),
            new ParameterTemplate(name: "Targets",
                inputType: InputTypes.Targets),
            new ParameterTemplate(name: "OpeningTag",
                inputType: InputTypes.String),
           new ParameterTemplate(name: "IsClickable",
                inputType: InputTypes.CheckBox),
            new ParameterTemplate(name: "IsEditable",
                inputType: InputTypes.CheckBox),
            new ParameterTemplate(name: "IsSelectable",
                inputType: InputTypes.CheckBox),
            new ParameterTemplateEmbeddedVariable("TimeOut",
                inputType: InputTypes.String,
                placeholder: "Indica el tiempo que tenemos para que se ejecute el evento", parentEvent: parentEvent),
            new ParameterTemplate("Clipboard", InputTypes.CheckBox, false,
                "Indica si debemos guardar el output de la función en el portapapeles"),
           new ParameterTemplate("CloseBrowser", InputTypes.CheckBox, false,
               "Indica si debemos cerrar el navegador al finalizar la ejecución o no"),

            new ParameterTemplateVariable(name: "Output",
                inputType: InputTypes.String, placeholder: "Indique el nombre de la variable de salida",
                variableType: "String", parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(isRequired: false, validationRules: new Dictionary<string, List<dynamic>>
                {
                    { "Action", [ "GetSelectedOption","GetAttribute","GetSelectedValues" ] }
                }))
        };
        // The collection returned is new for each call, so SelectorsWebIde can append it to
        // EventParameters without sharing template objects between events.
        eventParameters.AddRange(datosAUsar);

        return eventParameters;
    }

    /// <summary>
    /// Each leaf takes a template name followed by two strings. The name must match a key from
    /// Parameters for the leaf to point at a real field.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        // In holds only the BrowserVariableName leaf.
        var groupIn = new ParameterGroup("In");

        groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("BrowserVariableName", "Browser Name",
            "Name of the browser"));

        // Specific holds the action and the fields around it, seventeen leaves in the order they
        // are added below.
        var groupSpecific = new ParameterGroup("Specific");

        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Action", "Action",
            "Action to apply on the selector"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Url", "Navigate to URL",
            "Navigate to URL"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("AttributeToRetrieve", "AttributeToRetrieve",
            "Attribute to retrieve from web element"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("SelectorType", "SelectorType",
            "ExpandedType of selector"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("ItemToSelect", "ItemToSelect",
            "Item to select"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text",
            "Text"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("ElementName", "ElementName",
            "Name of the element"));
        // ImageBase64 and Attributes are given empty strings for both texts, unlike the other
        // leaves.
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("ImageBase64", "",
            ""));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Attributes", "",
           ""));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("TabUrl", "TabUrl",
            "Url from tab where web element is"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Targets", "Targets",
            "Targets"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("IsClickable", "IsClickable",
            "IsClickable"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("IsSelectable", "IsSelectable",
            "IsSelectable"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("IsEditable", "IsEditable",
            "IsEditable"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("TimeOut", "TimeOut",
         "TimeOut"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("Clipboard", "Clipboard",
      "Clipboard"));
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("CloseBrowser", "CloseBrowser",
    "Close Browser"));

        // Output holds the single Output variable leaf, which is the template tied to the
        // GetSelectedOption, GetAttribute and GetSelectedValues actions.
        var groupOut = new ParameterGroup("Output");

        groupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output",
            "Output"));

        // The groups are added In, then Specific, then Output, and the collection holds them in
        // that sequence.
        groups.Add(groupIn);
        groups.Add(groupSpecific);
        groups.Add(groupOut);

        return groups;
    }

    /// <summary>
    /// Each call returns a new delegate that renders SelectorsWebAssistant with no parameters. Both
    /// load paths in SelectorsWebIde assign this delegate to AdvancedEditButton.
    /// </summary>
    public static RenderFragment AdvancedEditButton() => builder =>
    {
        // 0 is the render-tree sequence number that Blazor uses to match this frame between
        // renders. Because the fragment emits only one component, a single constant is enough.
        builder.OpenComponent(0, typeof(SelectorsWebAssistant));
        builder.CloseComponent();
    };
}
