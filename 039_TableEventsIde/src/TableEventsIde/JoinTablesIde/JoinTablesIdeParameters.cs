/*
 * Supplies the parameter templates and the grouping that JoinTablesIde uses for the join event.
 * Parameters creates five templates on each call. The two source tables and the result table are
 * table-type variable parameters, and the two join columns are text-box parameters that can embed
 * variables. Groups puts the four inputs under an "In" group and the result table under an "Out"
 * group, tying each leaf to a template by its key string.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace TableEventsIde.TableEventsIde.JoinTablesIde
{
    public class JoinTablesIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplates = new ParameterTemplateCollection();
            // All five templates get the same ParameterValidationParameters(true, false). The keys
            // here must stay in step with the leaves in Groups and with the keys read in
            // JoinTablesIde.LoadValuesFromJson.
            List<ParameterTemplate> getParametersTemplates = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable(
                    "Table1",
                    InputTypes.Table,
                    null,
                    "Indique el nombre de la primera tabla a unir",
                    "Table",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        true,
                        false)),

                 new ParameterTemplateVariable(
                    "Table2",
                    InputTypes.Table,
                    null,
                    "Indique el nombre de la segunda tabla a unir",
                    "Table",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        true,
                        false)),

                   new ParameterTemplateEmbeddedVariable(
                     "ColumnNameTable1",
                     InputTypes.TextBox,
                     null,
                     "Indique la columna de la primera tabla...",
                     parentEvent,
                     new ParameterValidationParameters(
                         true,
                         false)),

                    new ParameterTemplateEmbeddedVariable(
                     "ColumnNameTable2",
                     InputTypes.TextBox,
                     null,
                     "Indique la columna de la segunda tabla...",
                     parentEvent,
                     new ParameterValidationParameters(
                         true,
                         false)),

                new ParameterTemplateVariable(
                    "NewTableName",
                    InputTypes.Table,
                    null,
                    "Indique el nombre de la nueva tabla...",
                    "Table",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        true,
                        false)),

            };

            // Each call returns new template objects, so two events do not share them.
            parameterTemplates.AddRange(getParametersTemplates);
            return parameterTemplates;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection defaultParameterGroups = new ParameterGroupCollection();
            // The "In" group holds the four inputs in this order: first table, second table, first
            // column, second column.
            ParameterGroup into = new ParameterGroup(
            "In",
            true);

            into.ParameterLeaves.Add(
                new ParameterGroupLeaf(
                    "Table1",
                    "First table",
                "Name of the first table",
                    true,
                    true));

            into.ParameterLeaves.Add(
                 new ParameterGroupLeaf(
                    "Table2",
                    "Second table",
                   "Name of the second table",
                    true,
                    true));

            into.ParameterLeaves.Add(
               new ParameterGroupLeaf(
                   "ColumnNameTable1",
                   "Column of first table",
                 "Name of the column for the first table",
                   true,
                   true));

            into.ParameterLeaves.Add(
              new ParameterGroupLeaf(
                  "ColumnNameTable2",
                  "Column of second table",
                "Name of the column for the second table",
                  true,
                  true));

            // The "Out" group holds only the result table.
            ParameterGroup outto = new ParameterGroup(
            "Out",
            true);

            outto.ParameterLeaves.Add(
               new ParameterGroupLeaf(
                   "NewTableName",
                   "New table name",
                 "New of the new generated table",
                   true,
                   true));

            // In is added before Out, so the groups keep that order in the returned collection.
            defaultParameterGroups.Add(into);
            defaultParameterGroups.Add(outto);
            return defaultParameterGroups;
        }
    }

}
