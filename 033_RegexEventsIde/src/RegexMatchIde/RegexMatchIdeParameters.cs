/*
 * Builds the editable parameter templates and their display grouping for the "Exists match" event,
 * plus the render fragment for its advanced editor. Groups refers to the templates by the same six
 * names that Parameters declares, all placed in one group named "In".
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;

namespace RegexEventsIde.RegexMatchIde;

public class RegexMatchIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        ParameterTemplateCollection p = new();

        // RegularExpression, Text and Patterns are given validation parameters built with true,
        // and the three checkboxes start as false. Text is an embedded-variable template tied to
        // parentEvent.
        List<ParameterTemplate> ps =
        [
            new ParameterTemplate("RegularExpression", InputTypes.TextBox, null,
                "Regular expression to match in the text",
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplateEmbeddedVariable("Text", InputTypes.EmbeddedVariable, null, "Text",
                parentEvent, new ParameterValidationParameters(true)),
            new ParameterTemplate("Patterns", InputTypes.ListDictionary, null,
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplate("StartOfString", InputTypes.CheckBox, false),
            new ParameterTemplate("EndOfString", InputTypes.CheckBox, false),
            new ParameterTemplate("IgnoreCase", InputTypes.CheckBox, false)
        ];

        p.AddRange(ps);

        return p;
    }

    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection p = new();

        ParameterGroup g = new("In", true);

        g.ParameterLeaves.Add(new ParameterGroupLeaf("RegularExpression", "Regular expression",
            "Regular expression to match in the text", true, false));
        g.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", "Text", true, true));
        // Patterns and the three flags get empty captions and false flags, unlike the two leaves
        // above them.
        g.ParameterLeaves.Add(new ParameterGroupLeaf("Patterns", "", "", false, false));
        g.ParameterLeaves.Add(new ParameterGroupLeaf("StartOfString", "", "", false, false));
        g.ParameterLeaves.Add(new ParameterGroupLeaf("EndOfString", "", "", false, false));
        g.ParameterLeaves.Add(new ParameterGroupLeaf("IgnoreCase", "", "", false, false));

        p.Add(g);

        return p;
    }

    public static RenderFragment AdvancedEditButton() => builder =>
    {
        // The fragment emits a single component with no attributes, so sequence number 0 is
        // enough.
        builder.OpenComponent(0, typeof(RegexMatchAssistant));

        builder.CloseComponent();
    };
}
