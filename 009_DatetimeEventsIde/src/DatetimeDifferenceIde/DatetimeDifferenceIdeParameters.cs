/*
 * Describes the inputs of a datetime-difference event: two date variables, a unit chosen from a
 * drop-down, and an output variable, plus how they are grouped. Parameters builds the templates
 * tied to the given parent event, and Groups places them by name into an entry group and an output
 * group.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeDifferenceIde;

public class DatetimeDifferenceIdeParameters
{
    /// <summary>
    /// Builds a new collection on each call; both variable templates and the output template
    /// receive parentEvent, while the Format template does not.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection
        {
            new ParameterTemplateVariable("VariableName", InputTypes.DatetimeVariable, null, "Indique el nombre de la variable donde se encuentra la primera fecha", "Datetime", parentEvent),
            new ParameterTemplateVariable("VariableName2", InputTypes.DatetimeVariable, null, "Indique el nombre de la variable donde se encuentra la segunda fecha", "Datetime", parentEvent),
            new ParameterTemplate("Format", InputTypes.DatetimeVariable, "Seconds", "Indique el nombre de la variable donde se encuentra la primera fecha", false, null, null, new DropDownItem(new List<string>()
            {
                "Seconds", "Minutes", "Hours", "Days", "Weeks", "Months", "Years"
            })),
            new ParameterTemplateVariable("Output", InputTypes.DatetimeVariable, null, "Indique el nombre de la variable donde se encuentra la fecha", "Datetime_diff", "Datetime",
                new List<string>(){"Datetime","Integer","Decimal"} , parentEvent, null, false,
                new ParameterValidationParameters(true))
        };
        return parameters;
    }

    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection parameterGroups = new ParameterGroupCollection();
            
        //Entrada
        ParameterGroup parameterGroupSelect = new ParameterGroup("Data Entry",true);
        // Each leaf's first argument is the same string as a template name in Parameters, and the
        // second is its label.
        parameterGroupSelect.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Date variable1"));
        parameterGroupSelect.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName2", "Date variable2"));
        parameterGroupSelect.ParameterLeaves.Add(new ParameterGroupLeaf("Format", "Format"));
            
        //Salida
        ParameterGroup parameterGroupSelect2 = new ParameterGroup("Out",true);
        parameterGroupSelect2.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output variable"));
            
        // The order of adding puts Data Entry before Out in the returned collection.
        parameterGroups.Add(parameterGroupSelect);
        parameterGroups.Add(parameterGroupSelect2);
        return parameterGroups;
    }
}
