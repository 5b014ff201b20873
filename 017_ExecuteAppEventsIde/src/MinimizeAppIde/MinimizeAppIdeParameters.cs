/*
 * Supplies the minimize event's single parameter template, VariableName, together with its display
 * group; both are appended by the MinimizeAppIde class in this namespace.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace ExecuteAppEventsIde.MinimizeAppIde;

public class MinimizeAppIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var pCollection = new ParameterTemplateCollection();

        // VariableName is a Text variable template with "Application" passed after its label, and
        // it carries validation built from (true, false).
        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateVariable("VariableName", InputTypes.Text, null, "Nombre de la variable de la aplicación...", "Application", parentEvent, null, false, new ParameterValidationParameters(true, false)),
        ];

        pCollection.AddRange(parameters);

        return pCollection;
    }

    public static ParameterGroupCollection Groups()
    {
        var pGroupCollection = new ParameterGroupCollection();

        // The leaf key must equal the template name "VariableName" for the group to display that
        // parameter.
        var entryData = new ParameterGroup("Entry Data", true);
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "App variable name", "Name of the app variable"));

        pGroupCollection.Add(entryData);

        return pGroupCollection;
    }
}
