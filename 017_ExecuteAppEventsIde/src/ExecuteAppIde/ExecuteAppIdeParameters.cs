/*
 * Builds the editable parameter templates for the execute-application event, plus the single
 * display group that lays them out; ExecuteAppIde.LoadActivityParametersDefault appends both. Each
 * leaf key in Groups matches a template name in Parameters, and ExecuteAppIde.LoadValuesFromJson
 * reads the same three names.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace ExecuteAppEventsIde.ExecuteAppIde;

public static class ExecuteAppIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var pCollection = new ParameterTemplateCollection();

        // Path is an embedded-variable template with CompletePath input and validation carrying
        // "_filePath"; TimeOut is an Integer embedded-variable template with no validation
        // argument; OutputVariableName is a Text variable template with "Application" passed after
        // its label.
        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateEmbeddedVariable("Path", InputTypes.CompletePath, null, "Ruta de la aplicación", parentEvent, new ParameterValidationParameters(true, false, null, new List<string> { "_filePath" })),
            new ParameterTemplateEmbeddedVariable("TimeOut", InputTypes.Integer, null, "Time out", parentEvent),
            new ParameterTemplateVariable("OutputVariableName", InputTypes.Text, null, "Nombre de la variable de la aplicación...", "Application", parentEvent, null, false, new ParameterValidationParameters(true, false)),
        ];

        pCollection.AddRange(parameters);

        return pCollection;
    }

    public static ParameterGroupCollection Groups()
    {
        var pGroupCollection = new ParameterGroupCollection();

        // One group, created with true, lists the three leaves in template order, each with a
        // display title and help text.
        var entryData = new ParameterGroup("Entry Data", true);
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path", "Path of the application"));
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("TimeOut", "Time out", "Time out to open the application"));
        entryData.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Output variable name", "Name of the output variable"));

        pGroupCollection.Add(entryData);

        return pGroupCollection;
    }
}
