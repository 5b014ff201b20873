/*
 * Describes the inputs for an event that adds years, months, days, hours, minutes and seconds to a
 * date held in a variable. Parameters builds the input templates bound to the owning event, and
 * Groups sorts the same names into two display groups. The two methods share no state; they are
 * linked only by the name strings each one repeats.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeAddIde
{
    /// <summary>
    /// Has only static factory methods, so callers never need an instance.
    /// </summary>
    public class DatetimeAddIdeParameters
    {
        /// <summary>
        /// Builds a new collection on each call, tying every template to parentEvent, so two events
        /// never share template objects.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplates = new();

            // Holds seven templates in a fixed order: the date variable first, then the six
            // amounts from largest unit to smallest.
            List<ParameterTemplate> localParameterTemplates = new()
            {
                new ParameterTemplateVariable(
                    "VariableName",
                    InputTypes.Variable,
                    null,
                    "Indique el nombre de la variable donde se encuentra la fecha",
                    "Datetime",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(true, false)),
                new ParameterTemplateEmbeddedVariable(
                    "Years",
                    InputTypes.TextBox,
                    null,
                    "Indique los años a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Months", "Days", "Hours", "Minutes", "Seconds" })),
                new ParameterTemplateEmbeddedVariable(
                    "Months",
                    InputTypes.TextBox,
                    null,
                    "Indique los meses a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Years", "Days", "Hours", "Minutes", "Seconds" })),
                new ParameterTemplateEmbeddedVariable(
                    "Days",
                    InputTypes.TextBox,
                    null,
                    "Indique los días a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Months", "Years", "Hours", "Minutes", "Seconds" })),
                new ParameterTemplateEmbeddedVariable(
                    "Hours",
                    InputTypes.TextBox,
                    null,
                    "Indique las horas a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Months", "Days", "Years", "Minutes", "Seconds" })),
                new ParameterTemplateEmbeddedVariable(
                    "Minutes",
                    InputTypes.TextBox,
                    null,
                    "Indique los minutos a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Months", "Days", "Hours", "Years", "Seconds" })),
                new ParameterTemplateEmbeddedVariable(
                    "Seconds",
                    InputTypes.TextBox,
                    null,
                    "Indique los segundos a añadir...",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>() { "Months", "Days", "Hours", "Years", "Seconds" })),
            };

            // Copies the local list into the collection type that callers expect.
            parameterTemplates.AddRange(localParameterTemplates);

            return parameterTemplates;
        }

        /// <summary>
        /// Sets out the layout only; every leaf refers to a template by name and does not hold the
        /// template itself.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new();

            // The first argument of each leaf repeats a name from Parameters, and the second is
            // its display label.
            ParameterGroup dataEntry = new("Data Entry", true);
            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Date variable", null, true, true));

            // All six amount leaves are built with the same flags, in the same order as the
            // templates.
            ParameterGroup options = new("Options", true);
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Years", "Years to add", null, true, true));
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Months", "Months to add", null, true, true));
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Days", "Days to add", null, true, true));
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Hours", "Hours to add", null, true, true));
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Minutes", "Minutes to add", null, true, true));
            options.ParameterLeaves.Add(new ParameterGroupLeaf("Seconds", "Seconds to add", null, true, true));

            // Adds the data-entry group before the options group.
            parameterGroups.Add(dataEntry);
            parameterGroups.Add(options);

            return parameterGroups;
        }
    }
}
