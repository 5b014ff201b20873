/*
 * Builds the property-window definition for the navigation activity. It supplies the parameter
 * templates, the groups that place them in the form, and a render fragment that opens
 * NavigateAssistant as the advanced editor. The Action dropdown values also drive conditional
 * validation. Url becomes required when Action is NavigateTo, and Path and FileName become
 * required when Action is Screenshot. Template and leaf names come from nameof on
 * NavigateParameters, which ties the form to the runtime parameter class.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using SelectorsWebEvents.Navigate;
using ParameterGroup = DataModels.Parameters.ParameterGroup;
using ParameterGroupCollection = DataModels.Parameters.ParameterGroupCollection;
using ParameterGroupLeaf = DataModels.Parameters.ParameterGroupLeaf;

namespace SelectorsWebEventsIde.NavigateIde;

/// <summary>
/// Every member is static and returns a new object on each call, so repeated loads never share
/// template or group instances.
/// </summary>
public class NavigateIdeParameters
{
    /*
     * STEP 1: Initilizar los parámetros de la ventana de propiedades.
     */
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // The dropdown list below is referenced by position: enumRadio[0] is "NavigateTo" and
        // enumRadio[7] is "Screenshot". Reordering it changes which action makes Url, Path and
        // FileName required.
        var parameters = new ParameterTemplateCollection();

        //STEP 0: ENUM
        var enumRadio = new List<string>
        {
            "NavigateTo",
            "CloseTab",
            "CloseWindow",
            "Refresh",
            "ScrollToBottom",
            "ScrollToTop",
            "CloseAlert",
            "Screenshot",
            "Maximize"
        };

        //STEP 1: Añadir parámetros al array. [nombre del parámetro] [tipo de dato:sólo acepta un tipo por parámetro] [valor por defecto] [descripción del parámetro]
        var parametersForm = new List<ParameterTemplate>
        {
            new ParameterTemplateVariable(nameof(NavigateParameters.Browser), InputTypes.Select, null,
                "Indique el nombre de la variable del navegador..", "BrowserData", parentEvent, null, false,
                new ParameterValidationParameters(true)),
            new(nameof(NavigateParameters.Action), InputTypes.Select, "NavigateTo", null, false, null, null,
                new DropDownItem(enumRadio, false, false), null),
            new ParameterTemplateEmbeddedVariable(nameof(NavigateParameters.Url), InputTypes.InputText, null,
                "URL a navegar", parentEvent,
                new ParameterValidationParameters
                {
                    RequiredParameters = new Dictionary<string, List<object>>
                    {
                        { nameof(NavigateParameters.Action), new List<object> { enumRadio[0] } }
                    }
                }),
            new ParameterTemplateEmbeddedVariable(nameof(NavigateParameters.Path), InputTypes.InputText, null,
                "Indica la ruta donde guardar la captura de pantalla del método Screenshot", parentEvent,
                new ParameterValidationParameters
                {
                    AllowedStartingPrefixes = new List<string> { "_folderPath" },
                    RequiredParameters = new Dictionary<string, List<object>>
                    {
                        { nameof(NavigateParameters.Action), new List<object> { enumRadio[7] } }
                    }
                }),
            new ParameterTemplateEmbeddedVariable(nameof(NavigateParameters.FileName), InputTypes.InputText, null,
                "Indica nombre del archivo de la captura de pantalla del método Screenshot", parentEvent,
                new ParameterValidationParameters
                {
                    AllowedStartingPrefixes = new List<string> { "_file" },
                    RequiredParameters = new Dictionary<string, List<object>>
                    {
                        { nameof(NavigateParameters.Action), new List<object> { enumRadio[7] } }
                    }
                }),
            new ParameterTemplateEmbeddedVariable(nameof(NavigateParameters.TimeOut), InputTypes.InputText, null,
                "Indica el tiempo que tenemos para que se ejecute el evento", parentEvent,
                new ParameterValidationParameters { MinimumInputLength = 0 }),
            new ParameterTemplateEmbeddedVariable(nameof(NavigateParameters.IndexTab), InputTypes.InputText, null,
                "Indica el indice de la pestaña", parentEvent,
                new ParameterValidationParameters { MinimumInputLength = 0 }),
            new(nameof(NavigateParameters.AcceptAlert), InputTypes.Toggle, false,
                "Indica si debemos aceptar la alerta pop up o no"),
            new("Clipboard", InputTypes.Toggle, false,
                "Indica si debemos guardar el output de la función en el portapapeles"),
            new(nameof(NavigateParameters.CloseBrowser), InputTypes.Toggle, false,
                "Indica si debemos cerrar el navegador al finalizar la ejecución o no"),
            new ParameterTemplateEmbeddedVariable("Output", InputTypes.InputText, null,
                "Indique el nombre de la variable de salida", parentEvent)
        };

        // Eleven templates are added. "Clipboard" and "Output" use literal names instead of
        // nameof, so they are not tied to a NavigateParameters property.
        parameters.AddRange(parametersForm);

        // The returned collection becomes part of EventParameters through AddRange in
        // NavigateIde.LoadActivityParametersDefault.
        return parameters;
    }

    /// <summary>
    ///     ParameterGroups to group the parameters.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        // Groups hold only leaves that name parameters, and the parameter values live in
        // EventParameters.
        var groups = new ParameterGroupCollection();

        // The second argument is false for both groups here, whereas the close-browser "In" group
        // passes true.
        var outParams = new ParameterGroup("In", false);
        // The leaf name must equal a template name from Parameters, which nameof keeps in step
        // with NavigateParameters.
        outParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.Browser),
            "Browser Name", "Name of the browser", true, true));

        // Leaves are added in this order: Action, Url, TimeOut, IndexTab, AcceptAlert,
        // CloseBrowser, Path, FileName. Path and FileName come last here, although they follow Url
        // in the template list.
        var specificParams = new ParameterGroup("Specific", false);
        // Action is the selector that the Url, Path and FileName templates name in their
        // RequiredParameters.
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.Action),
            "Action", "Action to apply on the selector", true, true));
        // Url is required only when Action is "NavigateTo".
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.Url),
            "Url", "URL", true, true));
        // TimeOut and IndexTab have a MinimumInputLength of 0, so they may be left empty.
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.TimeOut),
            "TimeOut", "TimeOut", true, true));
        // The leaf exposes the IndexTab template, a text input that may contain embedded
        // variables.
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.IndexTab),
            "IndexTab", "IndexTab", true, true));
        // AcceptAlert is a toggle that defaults to false.
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.AcceptAlert),
            "AcceptAlert", "¿Accept alert?", true, true));
        // CloseBrowser is a toggle that defaults to false.
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.CloseBrowser),
            "CloseBrowser", "Close Browser", true, true));
        // Path only accepts values starting with "_folderPath" and is required when Action is
        // "Screenshot".
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.Path),
            "Path", "Path", true, true));
        // FileName only accepts values starting with "_file" and is required when Action is
        // "Screenshot".
        specificParams.ParameterLeaves.Add(new ParameterGroupLeaf(nameof(NavigateParameters.FileName),
            "FileName", "File name", true, true));

        // "In" is added before "Specific".
        groups.Add(outParams);
        // "Clipboard" and "Output" have templates but no leaf in either group.
        groups.Add(specificParams);

        // The returned collection is appended to ParameterGroups by NavigateIde after the
        // templates.
        return groups;
    }

    /// <summary>
    ///     Creation of the assistant.
    /// </summary>
    /// <returns></returns>
    public static RenderFragment AdvancedEditButton()
    {
        // RenderFragment is a delegate taking a RenderTreeBuilder, so nothing is rendered until
        // the host invokes it.
        return builder =>
        {
            // Sequence number 0 is the frame index that Blazor uses when diffing. A fragment with
            // a single component needs only this one index. No attributes are added, so
            // NavigateAssistant receives no parameters from here.
            builder.OpenComponent(0, typeof(NavigateAssistant));
            // CloseComponent pairs with the OpenComponent call above; leaving it out would leave
            // the component frame unclosed.
            builder.CloseComponent();
        };
    }
}
