using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using SelectorsWebEvents.CloseBrowser;
using ParameterGroup = DataModels.Parameters.ParameterGroup;
using ParameterGroupCollection = DataModels.Parameters.ParameterGroupCollection;
using ParameterGroupLeaf = DataModels.Parameters.ParameterGroupLeaf;

namespace SelectorsWebEventsIde.CloseBrowserIde;

public class CloseBrowserIdeParameters
{
    /*
     * STEP 1: Initilizar los parámetros de la ventana de propiedades.
     */
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();

        //STEP 1: Añadir parámetros al array. [nombre del parámetro] [tipo de dato:sólo acepta un tipo por parámetro] [valor por defecto] [descripción del parámetro]
        var parametersForm = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable(nameof(CloseBrowserParameters.Browser), InputTypes.Select,
                null, "Browser variable", "Browser", "Browser",
                ["BrowserData"],
                parentEvent, null, false, new ParameterValidationParameters(true))
        };
        parameters.AddRange(parametersForm);

        return parameters;
    }

    /// <summary>
    ///     ParameterGroups to group the parameters.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var outParams = new ParameterGroup("In", true);
        outParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(CloseBrowserParameters.Browser),
            "Browser", "Browser", true, true));

        groups.Add(outParams);
        return groups;
    }
}
