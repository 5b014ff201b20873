/*
 * Defines the inputs and outputs of an event that reads one Datetime variable and stores its parts
 * in other variables. Parameters builds nine variable templates, one source and eight targets,
 * each bound to the calling event. Groups arranges the same nine names into a "Data Entry" group
 * and an "Out" group. The two methods share no state; the only tie between them is that the leaf
 * names in Groups repeat the template names exactly, so a rename has to be made in both places.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeExtractPartOfDateIde
{
    /// <summary>
    /// Has no fields or instance members; both methods are static.
    /// </summary>
    class DatetimeExtractPartOfDateIdeParameters
    {
        /// <summary>
        /// Builds a new collection on every call, so the templates are bound to the given
        /// parentEvent rather than shared. Every template uses the ComboBoxStringVariables input, a
        /// null default and null validation parameters.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
          var collection  = new ParameterTemplateCollection();

          // Templates are added to the collection in this list's order: Date comes first as the
          // Datetime source, followed by the targets Year through Second, then DayOfWeek and
          // DayOfYear. Every target is typed Integer except DayOfWeek, which is String.
          List<ParameterTemplate> parameters = new List<ParameterTemplate>
          {
            new ParameterTemplateVariable(
                    name: "Date",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde se encuentra la fecha",
                    variableType: "Datetime",
                    parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Year",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar el año",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Month",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar el mes",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Day",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar el día",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Hour",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar la hora",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Minute",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar los minutos",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Second",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar los segundos",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),
             new ParameterTemplateVariable(
                    name: "DayOfWeek",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar los minutos",
                    variableType: "String",
                    parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "DayOfYear",
                    InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    "Indique el nombre de la variable donde guardar los segundos",
                    variableType: "Integer",
                    parentEvent,
                    validationParameters: null),
          };

          // Adds all nine templates in list order, so the collection holds nothing but these
          // entries.
          collection.AddRange(parameters);

          return collection;
        }

        /// <summary>
        /// Unlike Parameters, this takes no event, because each leaf carries only a parameter name
        /// as its first argument and a label as its second.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection collection = new ParameterGroupCollection();

            // Data Entry holds only the Date source, and the same true flag is passed to both
            // groups.
            ParameterGroup dataEntryGroup = new ParameterGroup("Data Entry", true);
            dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Date", "Date variable"));

            ParameterGroup outGroup = new ParameterGroup("Out", true);
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Year", "Year"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Month", "Month"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Day", "Day"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Hour", "Hour"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Minute", "Minute"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Second", "Second"));
            // The leaf name keeps the template's exact spelling while the label adds spaces, for
            // example "DayOfWeek" against "Day of week".
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("DayOfWeek", "Day of week"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf("DayOfYear", "Day of year"));

            // Data Entry is added before Out, matching the source-then-targets order of the
            // templates.
            collection.Add(dataEntryGroup);
            collection.Add(outGroup);

            return collection;
        }
    }
}
