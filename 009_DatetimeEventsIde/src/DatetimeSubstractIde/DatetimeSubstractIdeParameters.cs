/*
 * Builds the parameter templates and their grouping for the date subtraction event. Parameters
 * creates a variable selector for the source date and six text inputs for the amounts, each bound
 * to the given parent event. Groups places the selector under Data Entry and the amounts under
 * Options, referring to them by the same names.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeSubstractIde;

public class DatetimeSubstractIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        ParameterTemplateCollection parameters = new();

        // Every template starts with a null default. Only VariableName is a
        // ParameterTemplateVariable, given the type name Datetime; the amounts are
        // embedded-variable templates with CBText input.
        List<ParameterTemplate> methodParameters = new()
        {
            new ParameterTemplateVariable("VariableName", InputTypes.CB, null, "Indique el nombre de la variable donde se encuentra la fecha", "Datetime", parentEvent),
            new ParameterTemplateEmbeddedVariable("Years", InputTypes.CBText, null, "Indique los años a restar...", parentEvent),
            new ParameterTemplateEmbeddedVariable("Months", InputTypes.CBText, null, "Indique los meses a restar...", parentEvent),
            new ParameterTemplateEmbeddedVariable("Days", InputTypes.CBText, null, "Indique los días a restar...", parentEvent),
            new ParameterTemplateEmbeddedVariable("Hours", InputTypes.CBText, null, "Indique las horas a restar...", parentEvent),
            new ParameterTemplateEmbeddedVariable("Minutes", InputTypes.CBText, null, "Indique los minutos a restar...", parentEvent),
            new ParameterTemplateEmbeddedVariable("Seconds", InputTypes.CBText, null, "Indique los segundos a restar...", parentEvent),
        };

        parameters.AddRange(methodParameters);

        return parameters;
    }

    /// <summary>
    /// Each leaf's first argument repeats a template name from Parameters, so a rename there must
    /// be mirrored here.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection parameterGroups = new();

        ParameterGroup group1 = new("Data Entry", true);
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Date variable"));

        ParameterGroup group2 = new("Options", true);
        // The amount leaves keep the same largest-to-smallest unit order as the templates.
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Years", "Years"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Months", "Months"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Days", "Days"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Hours", "Hours"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Minutes", "Minutes"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Seconds", "Seconds"));

        parameterGroups.Add(group1);
        parameterGroups.Add(group2);

        return parameterGroups;
    }
}
