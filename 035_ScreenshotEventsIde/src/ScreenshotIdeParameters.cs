/*
 * Builds the Screenshot activity's parameter templates and the grouping that labels them for
 * display. Each method creates and returns a new collection on every call, so a caller can add the
 * result without sharing instances.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ScreenshotEventsIde;

/// <summary>
/// Clase estática que permite acceder a los parámetros de un evento de forma rápida
/// </summary>
public static class ScreenshotIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var pars = new ParameterTemplateCollection();
        // Both templates are embedded-variable templates bound to parentEvent and are marked
        // required by the leading true. The "Path" validation also carries the single entry
        // "_folderPath".
        var mandatories = new List<ParameterTemplate>
        {
            new ParameterTemplateEmbeddedVariable("Path", InputTypes.File, null, "Select folder", parentEvent,
                new ParameterValidationParameters(true,
                    false,
                    null,
                    new List<string>
                    {
                        "_folderPath"
                    })),
            new ParameterTemplateEmbeddedVariable("imageName", InputTypes.Text, null,
                "Select screenshot name",
                parentEvent, new ParameterValidationParameters(true))
        };
        pars.AddRange(mandatories);

        return pars;
    }

    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        // A single group "In" holds both leaves. Each leaf's first argument must match a template
        // name, and its second and third arguments are the display label and description.
        var group = new ParameterGroup("In", true);
        group.ParameterLeaves.Add(new ParameterGroupLeaf("Path", "Path",
            "Path where the screenshot will be saved"));
        group.ParameterLeaves.Add(new ParameterGroupLeaf("imageName", "Screenshot Name",
            "Name of the image"));

        groups.Add(group);
        return groups;
    }
}
