/*
 * Builds the editor definitions for the pulsation key event: two parameter templates, one "In"
 * group that shows both, and the advanced edit button. Each call creates new collections, so
 * callers can append the results without sharing state between instances.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace KeyboardEventsIde.PulsationKeyIde;

public static class PulsationKeyIdeParameters
{
    public static ParameterTemplateCollection Parameters()
    {
        var list = new ParameterTemplateCollection();
        List<ParameterTemplate> parameters =
        [
            new ParameterTemplate("Keys", InputTypes.List, new List<string>(), null, false, null, null, null,
                new ParameterValidationParameters(true, false)),
            new ParameterTemplate("PulsationType", InputTypes.String, "Pulsation", dropDownItem : new DropDownItem(new List<string>()
                {
                    "Pulsation",
                    "Hold",
                    "Release"
                }, false))
        ];

        list.AddRange(parameters);

        return list;
    }

    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection list = [];

        var group = new ParameterGroup("In");
        group.ParameterLeaves.Add(new ParameterGroupLeaf("Keys", "Keys", "Keys", false));
        group.ParameterLeaves.Add(new ParameterGroupLeaf("PulsationType", "Pulsation type", "ExpandedType of the pulsation"));

        list.Add(group);

        return list;
    }

    /// <summary>
    /// The fragment renders a KeysAssistant component with no attributes. The 0 is the sequence
    /// number Blazor's render tree uses to track that component across renders.
    /// </summary>
    public static RenderFragment AdvancedEditButton() => builder =>
    {
        builder.OpenComponent(0, typeof(KeysAssistant));
        builder.CloseComponent();
    };
}
