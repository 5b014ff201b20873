/*
 * Defines the two inputs of a text search event and how they are grouped: Parameters() builds a
 * multiline "Text" variable to search in and an embedded "Text2" value to search for, both with
 * the first validation flag set, and Groups() places them under "In" and "Options" through leaves
 * keyed by those same names.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TextManipulationEventsIde.ContainsIde;

public class ContainsIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var pars = new ParameterTemplateCollection();
        var parameters = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable("Text", InputTypes.FixedMultiline, null,
                "Indique el texto donde buscar", "String", parentEvent, null, false,
                new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
            new ParameterTemplateEmbeddedVariable("Text2", InputTypes.String, null,
                "Introduzca el texto que quieres buscar", parentEvent,
                new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null))
        };

        pars.AddRange(parameters);

        return pars;
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();
        var imports = new ParameterGroup("In", true);
        imports.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", null, true, true));

        var plGroup = new ParameterGroup("Options", true);
        plGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Text2", "Text to search", null, true, true));

        // Groups are added in this order, "In" before "Options".
        groups.Add(imports);
        groups.Add(plGroup);

        return groups;
    }
}
