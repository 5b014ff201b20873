/*
 * Builds the parameter templates and their on-screen grouping for an event that creates a date and
 * time value. Parameters returns the input parameters and the output parameter. The inputs are six
 * date and time component parameters (Year, Month, Day, Hour, Minutes, Seconds) plus a DefaultDate
 * dropdown. The output is one variable parameter. Groups places these parameters into a "Data
 * Entry" group and an "Output" group. Groups refers to them only by their name strings, so a
 * parameter renamed in one method must be renamed in the other too, or its group entry will not
 * match any template.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeCreateIde
{
    /// <summary>
    /// Holds only static factories and keeps no state, so every call builds new, independent
    /// collections.
    /// </summary>
    public class DatetimeCreateIdeParameters
    {
        /// <summary>
        /// Returns a new collection on each call. The given parentEvent goes to every template that
        /// takes one, which is all of them except DefaultDate.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parametersCollection = [];


            // Choices for the DefaultDate dropdown. The empty first entry matches the "" that
            // DefaultDate is given as its value, so a new parameter starts with no default chosen.
            List<string> datetimeOptions = [
                "",
                "Now",
                "Today",
                "Utc"
            ];

            // The templates are added in this order, which differs from the display order that
            // Groups sets. In each component's validation parameters the last list names
            // DefaultDate, and DefaultDate's list names all six components. Because the two sides
            // point at each other, adding or removing a component means updating DefaultDate's
            // list as well.
            List<ParameterTemplate> oldParameters = [
                // Input tab
                new ParameterTemplateEmbeddedVariable(
                    name: "Year",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique los años para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Month",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique los meses para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Day",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique los días para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Hour",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique las horas para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Minutes",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique los minutos para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Seconds",
                    InputTypes.DatetimeSelector,
                    null,
                    "Indique los segundos para generar la fecha",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["DefaultDate"]
                    )
                ),
                // Input tab
                new ParameterTemplate(
                    name: "DefaultDate",
                    InputTypes.DropDown,
                    "",
                    null,
                    false,
                    null,
                    null,
                    new DropDownItem(datetimeOptions),
                    new ParameterValidationParameters(
                        false,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        ["Year", "Month", "Day", "Hour", "Minutes", "Seconds"]
                    )
                ),

                // Output tab
                new ParameterTemplateVariable(
                    name: "Output",
                    InputTypes.DropDown,
                    null,
                    "Indique el nombre de la variable donde se encuentra la fecha",
                    "Datetime",
                    parentEvent: parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        true,
                        false,
                        validationRules: null,
                        null,
                        incompatibleCharacters: null,
                        null,
                        null
                    )
                )
            ];


            // The templates are added to the collection only after the whole list is built, so the
            // collection holds exactly the seven input templates followed by Output.
            parametersCollection.AddRange(oldParameters);


            // Parameters takes no input that could be missing, so it never returns an empty
            // collection; the result always holds these eight templates.
            return parametersCollection;
        }


        /// <summary>
        /// Each leaf's first argument must equal a template name from Parameters exactly. The
        /// display name can differ, as with "Year" shown as "Years", so only the first argument
        /// ties a leaf to its template.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupsCollection = [];

            // DefaultDate is listed first here even though it is declared after the six
            // components, so this group, not the template order, sets the display order.
            ParameterGroup inputGroup = new("Data Entry");
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("DefaultDate", displayName: "DefaultDate"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Year", displayName: "Years"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Month", displayName: "Months"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Day", displayName: "Days"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Hour", displayName: "Hours"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Minutes", displayName: "Minutes"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Seconds", displayName: "Seconds"));

            // Output gets a group of its own, separate from the inputs.
            ParameterGroup outputGroup = new("Output");
            outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Output", displayName: "Output"));

            // The input group is added before the output group, which gives the order in which the
            // two groups appear in the returned collection.
            parameterGroupsCollection.Add(inputGroup);
            parameterGroupsCollection.Add(outputGroup);
            return parameterGroupsCollection;
        }

    }
}
