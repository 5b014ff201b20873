/*
 * Builds the OCR event's editor metadata: four parameter templates, three display groups that
 * arrange those parameters by key, and a render fragment that shows OcrAssistant. OcrIde calls all
 * three while loading defaults. The string keys used here, in the groups and in OcrIde's JSON
 * loading must stay identical, or lookups by name will not find their entries.
 */
using DataModels;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Parameters;

namespace OcrEventsIde;
public static class OcrIdeParameters
{
    /// <summary>
    /// Each call builds a new collection. parentEvent is used only by the VariableName template.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var ret = new ParameterTemplateCollection();

        // Language defaults to "Español", one of its two dropdown items. SaveToClipboard defaults
        // to false, and VariableName has a null default.
        List<ParameterTemplate> parameterTemplates =
            new()
            {
                    new ParameterTemplate("ScreenData",
                                          InputTypes.OtherDefinition,
                                          new OcrEvents.OcrData()),
                    //OtherDefinition is not a valid data type, I need to know it to be able to create a clear filter in the view

                    new ParameterTemplate("Language",
                                          InputTypes.Dropdown,
                                          "Español",
                                          dropDownItem: new DropDownItem(new List<string>() { "Español", "Ingles" })

                    ),
                    new ParameterTemplateVariable("VariableName",
                                                  InputTypes.Dropdown,
                                                  null, //By now I am asuming that all text inputs are no empty
                                                  "Indique el nombre de la variable a la que asignar valor",
                                                  "String",
                                                  parentEvent,
                                                  validationParameters: new ParameterValidationParameters(true, false)
                                                  ),
                    new ParameterTemplate("SaveToClipboard",
                                          InputTypes.Check,
                                          false
                    )
            };
        // Keeps the list order: ScreenData, Language, VariableName, SaveToClipboard.
        ret.AddRange(parameterTemplates);

        return ret;
    }
    public static ParameterGroupCollection Groups()
    {
        var ret = new ParameterGroupCollection();

        // Each group is built with a name and a flag. Only Image passes false.
        var outputGroup = new ParameterGroup("Out", true);
        // A leaf refers to a template by its key and adds a display label, a description and two
        // flags.
        outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Variable where the value is stored", true, true));

        var imageGroup = new ParameterGroup("Image", false);
        imageGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ScreenData", "Ocr data", "Indicates the ocr data", false, true));

        var specificGroup = new ParameterGroup("Specific", true);
        specificGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Language", "Language", "Indicates the language of input", true, true));
        specificGroup.ParameterLeaves.Add(new ParameterGroupLeaf("SaveToClipboard", "Save to clipboard", "Indicates if the results is save to clipboard", true, true));

        // Groups are added in the order Out, Image, Specific, whatever the order of the templates.
        ret.Add(outputGroup);
        ret.Add(imageGroup);
        ret.Add(specificGroup);
        return ret;
    }
    /// <summary>
    /// Returns a delegate, so the component tree is built only when the fragment is rendered.
    /// </summary>
    public static RenderFragment AdvancedEditButton() => builder =>
    {
        // Uses sequence number 0 and sets no attributes, so OcrAssistant is rendered without
        // parameters.
        builder.OpenComponent(0, typeof(OcrAssistant));

        // Must pair with OpenComponent to close the component frame.
        builder.CloseComponent();
    };
}
