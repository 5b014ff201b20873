using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;

namespace SelectorsWebEventsIde.SelectorsWebIde;

public class SelectorsWebIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var eventParameters = new ParameterTemplateCollection();

        var actionItems = new List<string>
            { "NavigateTo", "Click", "CloseAlert", "CloseTab", "CloseWindow", "DoubleClick", 
            "GetAttribute", "GetSelectedOption", "GetSelectedValues", "IsSelected", "IsDisplayed",
            "IsEnabled", "MoveToElement", "Refresh", "Screenshot", "ScrollToBottom", "ScrollToTop",
            "Select", "Submit","ExpandedType" };
         var selectorTypeItems = new List<string>
            { "", "Index", "Text", "Value" };
     

        List<ParameterTemplate> datosAUsar = new()
        {
            new ParameterTemplateVariable(name: "BrowserVariableName",
                valueType: InputTypes.DropDown, placeHolder: "Indique el nombre de la variable del navegador..",
                valueTypeFilter: "BrowserData", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: true)),
            new ParameterTemplate(name: "Action",
                valueType: InputTypes.DropDown, defaultValue: "Click",
                dropDownItems: new DropDownItem(actionItems,
                    isWritable: false)),
            new ParameterTemplateEmbeddedVariable(name: "Url",
                valueType: InputTypes.String, placeHolder: "URL a navegar", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(
                    isRequired: false,
                    dependsOnParameter:
                    new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "NavigateTo" ] }
                    }, allowedExtensions: ["_url"])),
           
            new ParameterTemplateEmbeddedVariable("AttributeToRetrieve",
                valueType: InputTypes.String, placeHolder: "Atributo a extraer del elemento",
                parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetAttribute" ] }
                    })),
            new ParameterTemplate(name: "SelectorType",
                valueType: InputTypes.DropDown, defaultValue: null,
                dropDownItems: new DropDownItem(selectorTypeItems,
                    isWritable: false)),
            new ParameterTemplateEmbeddedVariable("ItemToSelect",
                valueType: InputTypes.String, placeHolder: "Item del desplegable a seleccionar",
                parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "Select" ] }
                    })),
             new ParameterTemplateEmbeddedVariable("Path",
                valueType: InputTypes.String, placeHolder: "Indica la ruta donde guardar la captura de pantalla del método Screenshot", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter:
                    new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "Screenshot" ] }
                    }, allowedExtensions: ["_folderPath"])),
            new ParameterTemplateEmbeddedVariable("FileName",
                valueType: InputTypes.String, placeHolder: "Indica nombre del archivo de la captura de pantalla del método Screensho", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
               dependsOnParameter:
                   new Dictionary<string, List<dynamic>>
                   {
                        { "Action", [ "Screenshot" ] }
                   }, allowedExtensions: ["_file"])),
               new ParameterTemplateEmbeddedVariable("Text",
                valueType: InputTypes.String, placeHolder: "Texto a introducir en el elemento", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "ExpandedType" ] }
                    })),
            new ParameterTemplateEmbeddedVariable("ElementName",
                valueType: InputTypes.String,
                placeHolder: "Atributo 'name' HTML del elemento a tratar", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetSelectedValues" ] }
                    })),
                     new ParameterTemplateEmbeddedVariable("ImageBase64",
                valueType: InputTypes.String,
                placeHolder: "", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false,
                    dependsOnParameter: new Dictionary<string, List<dynamic>>
                    {
                        { "Action", [ "GetSelectedValues" ] }
                    })),
            new ParameterTemplate(name: "TabUrl",
                valueType: InputTypes.String, placeHolder: "Url de la pestaña en la que buscar el elemento web",
                parameterValidationParameters: new ParameterValidationParameters(
                    allowedExtensions: ["_url"])),
            new ParameterTemplate(name: "Targets",
                valueType: InputTypes.Targets),
            new ParameterTemplate(name: "OpeningTag",
                valueType: InputTypes.String),
           new ParameterTemplate(name: "IsClickable",
                valueType: InputTypes.CheckBox),
            new ParameterTemplate(name: "IsEditable",
                valueType: InputTypes.CheckBox),
            new ParameterTemplate(name: "IsSelectable",
                valueType: InputTypes.CheckBox),
            new ParameterTemplateEmbeddedVariable("TimeOut",
                valueType: InputTypes.String,
                placeHolder: "Indica el tiempo que tenemos para que se ejecute el evento", parentEvent: parentEvent),
            new ParameterTemplate("Clipboard", InputTypes.CheckBox, false,
                "Indica si debemos guardar el output de la función en el portapapeles"),
           new ParameterTemplate("CloseBrowser", InputTypes.CheckBox, false,
               "Indica si debemos cerrar el navegador al finalizar la ejecución o no"),

            new ParameterTemplateVariable(name: "Output",
                valueType: InputTypes.String, placeHolder: "Indique el nombre de la variable de salida",
                valueTypeFilter: "String", parentEvent: parentEvent,
                parameterValidationParameters: new ParameterValidationParameters(isRequired: false, dependsOnParameter: new Dictionary<string, List<dynamic>>
                {
                    { "Action", [ "GetSelectedValues","GetAttribute","GetSelectedValues" ] }
                }))
        };
        eventParameters.AddRange(datosAUsar);

        return eventParameters;
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var groupIn = new ParameterGroup("In");

        groupIn.ParameterLeaves.Add(new ParameterGroupLeaf("BrowserVariableName", "Browser Name",
            "Name of the browser"));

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
        groupSpecific.ParameterLeaves.Add(new ParameterGroupLeaf("imageBase64", "",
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

        var groupOut = new ParameterGroup("Output");

        groupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output",
            "Output"));

        groups.Add(groupIn);
        groups.Add(groupSpecific);
        groups.Add(groupOut);

        return groups;
    }

    public static RenderFragment AdvancedEditButton() => builder =>
    {
        builder.OpenComponent(0, typeof(SelectorsWebAssistant));
        builder.CloseComponent();
    };
}
