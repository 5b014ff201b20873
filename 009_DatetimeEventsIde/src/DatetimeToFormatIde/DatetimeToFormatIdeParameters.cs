/*
 * Builds the parameter templates and grouping for an event that renders a date variable as text
 * using a format and an optional calendar. Parameters defines four templates: the source date
 * selector, an embedded-variable format field, a calendar drop-down and a selector for the String
 * output variable. Groups spreads them over Data Entry, Options and Out.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeToFormatIde;

internal class DatetimeToFormatIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // Each entry matches the name of a calendar class in System.Globalization. The list is
        // rebuilt on every call and handed to the Calendar drop-down, whose template defaults to
        // "None", a value outside this list, with canBeVariable set to false.
        List<string> _calendarTypes = new()
        {
            "HijriCalendar",
            "JapaneseCalendar",
            "KoreanCalendar",
            "PersianCalendar",
            "TaiwanCalendar",
            "ThaiBuddhistCalendar",
            "UmAlQuraCalendar"
        };

        ParameterTemplateCollection parameters = new();

        List<ParameterTemplate> methodParameters = new()
        {
            new ParameterTemplateVariable("VariableName", InputTypes.CB, null, "Indique el nombre de la variable donde se encuentra la fecha", "Datetime", parentEvent),
            new ParameterTemplateEmbeddedVariable("Format", InputTypes.CBText, null, "Indique el formato de la fecha", parentEvent),
            new ParameterTemplate("Calendar", InputTypes.CB, "None", canBeVariable:false,function: null, info:null, dropDownItem:new DropDownItem(_calendarTypes,false)),
            new ParameterTemplateVariable("Output", InputTypes.CB, null, "Indique el nombre de la variable de salida", "String", parentEvent),
        };

        parameters.AddRange(methodParameters);

        return parameters;
    }

    /// <summary>
    /// Leaf first arguments repeat template names from Parameters; Format and Calendar share
    /// Options, and Output sits alone in Out.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection parameterGroups = new();

        ParameterGroup group1 = new("Data Entry", true);
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Date variable"));

        ParameterGroup group2 = new("Options", true);
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Format", "Format"));
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Calendar", "Calendar"));

        ParameterGroup group3 = new("Out", true);
        group3.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Date variable Output"));

        parameterGroups.Add(group1);
        parameterGroups.Add(group2);
        parameterGroups.Add(group3);

        return parameterGroups;
    }
}
