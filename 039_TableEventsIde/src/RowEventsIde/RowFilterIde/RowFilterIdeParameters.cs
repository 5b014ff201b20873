/*
 * Defines the row filter event's parameters: three templates with their defaults and validation,
 * one display group listing them, and a render fragment for the advanced editor. The keys
 * "TableName", "Condition" and "Column" are the ones ConditionalAssistant reads and writes, so the
 * names here and there have to match.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using TableEventsIde.RowEventsIde.RowFilterIde.ConditionalAssistant;
using TableEvents.ConditionalParameters;
using Translator;
using TableEventsIde.RowEventsIde.RowFilterIde;

namespace TableEventsIde.RowEventsIde.RowFilterIde
{
    public class RowFilterIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection collection = new ParameterTemplateCollection();
            // "Condition" starts as an empty ConditionBuilder, and ConditionalAssistant adds one
            // empty group when it finds no groups. "Column" defaults to "ColumnPosition" and
            // offers the same two values as the assistant's select.
            List<ParameterTemplate> list = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable("TableName", InputTypes.TextComponent, null, "Indique el nombre de la tabla origen", "Table", parentEvent, null, false, validationParameters: new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplate("Condition", InputTypes.RowDeleteComponent, new ConditionBuilder(), "Indique la condición del bucle", canBeVariable: false, validationParameters: new ParameterValidationParameters(isRequired: true)),
                new ParameterTemplate("Column", InputTypes.TextComponent, "ColumnPosition", dropDownItem: new DropDownItem(new List<string>() { "ColumnPosition", "ColumnName"}, true))
            };
            collection.AddRange(list);
 
            return collection;
        }
        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection()
            {
                new ParameterGroup("In", false)
                {
                    // All three leaves belong to the single "In" group.
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf("TableName", "Table name", "Name of the table", true, true),
                        new ParameterGroupLeaf("Condition", "Condition", "Condition to be checked", false, true),
                        new ParameterGroupLeaf("Column", "Column", "Condition to be checked", false, true),
                    }
                }
            };

            return groups;
        }
        public static RenderFragment AdvancedEdit() => (builder) =>
        {
            // No parameters are passed, because ConditionalAssistant takes its data from a
            // cascading GenericModal; this fragment therefore has to be rendered inside one.
            builder.OpenComponent(0, typeof(ConditionalAssistant.ConditionalAssistant));
            builder.CloseComponent();
        };
    }
}
