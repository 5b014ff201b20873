/*
 * Supplies the IndexOf activity's parameter templates and their grouping. Parameters defines two
 * inputs and one output, and Groups gathers both inputs under "In" and the output under "Out".
 * Unlike the EndsWith and Equals layouts, Text2 sits with Text rather than in a separate "Options"
 * group.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.IndexOfIde;

public class IndexOfIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();
        // "Output" uses a ParameterTemplateVariable overload that takes two extra strings, "Index"
        // and "Integer", where "Text" passes only "String". All three templates share the same
        // validation settings.
        var output = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable("Text", InputTypes.Editor, null, "Indique el texto donde buscar", "String", parentEvent, null, false, new ParameterValidationParameters(true, false)),
            new ParameterTemplateEmbeddedVariable("Text2", InputTypes.Text, null, "Introduzca el texto que quieres buscar", parentEvent, new ParameterValidationParameters(true, false)),
            new ParameterTemplateVariable("Output", InputTypes.Editor, null, "Introduzca el nombre de la variable de salida", "Index", "Integer", parentEvent, null, false, new ParameterValidationParameters(true, false))
        };
        parameters.AddRange(output);

        return parameters;
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var group1 = new ParameterGroup("In", true);
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", Advanced: true));
        // Both inputs share the "In" group, so the layout has no "Options" group.
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("Text2", "Text to search", Advanced: true));

        var group3 = new ParameterGroup("Out", true);
        // The leaf name matches the "Output" template and is shown as "Result Variable".
        group3.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable", Advanced: true));

        groups.Add(group1);
        groups.Add(group3);

        return groups;
    }
}
