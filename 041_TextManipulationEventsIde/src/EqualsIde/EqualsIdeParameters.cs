/*
 * Supplies the Equals activity's two input templates and their grouping. Parameters defines "Text"
 * and "Text2", and Groups puts Text under "In" and Text2 under "Options" with display labels.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.EqualsIde;

public class EqualsIdeParameters
{
    public static ParameterTemplateCollection Parameters(CompoundDataModels.Interfaces.IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();
        // Both templates carry the same hint text. They differ in template kind and input type:
        // "Text" is a String variable with an Editor input, and "Text2" is an embedded variable
        // with a Text input.
        var output = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable("Text", InputTypes.Editor, null, "Indique el texto a comparar", "String", parentEvent, null, false, new ParameterValidationParameters(true, false)),
            new ParameterTemplateEmbeddedVariable("Text2", InputTypes.Text, null, "Indique el texto a comparar", parentEvent, new ParameterValidationParameters(true, false))
        };
        parameters.AddRange(output);

        return parameters;
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var group1 = new ParameterGroup("In", true);
        // The leaf's first argument ties it to the template of that name, and the second is its
        // label.
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", Advanced: true));
        
        var group2 = new ParameterGroup("Options", true);
        // Labelled "Text to compare", whereas the EndsWith variant uses "Text to search".
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Text2", "Text to compare", Advanced: true));

        groups.Add(group1);
        groups.Add(group2);

        return groups;
    }
}
