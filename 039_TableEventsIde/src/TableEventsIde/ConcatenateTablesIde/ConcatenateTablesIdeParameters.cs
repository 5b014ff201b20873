/*
 * Supplies the parameter templates and their grouping for the concatenate-tables event, which
 * ConcatenateTablesIde uses when building its defaults. Parameters creates two table-variable
 * inputs, two checkboxes that start unchecked, and a table-variable name for the result, each tied
 * to the calling event. Groups sorts these five names into an In group and a Specific group. The
 * names must stay identical here, in Groups and in ConcatenateTablesIde's lookup keys.
 */
using CompoundDataModels.Interfaces.Parameters;
using DataModels;

namespace TableEventsIde.TableEventsIde.ConcatenateTablesIde;

public class ConcatenateTablesIdeParameters
{
    public static CompoundDataModels.Parameters.ParameterTemplateCollection Parameters(CompoundDataModels.Interfaces.IEventIde parentEvent)
    {
        var parameters = new CompoundDataModels.Parameters.ParameterTemplateCollection();
        
        // The three variable templates share the variable type Table and the same validation
        // construction. The two checkboxes use the plain template type with false as their start
        // value.
        var parameterList = new List<CompoundDataModels.Parameters.ParameterTemplate>
        {
            new CompoundDataModels.Parameters.ParameterTemplateVariable("Table1", DataModels.InputTypes.Text, null, "Indique el nombre de la primera tabla a concatenar", "Table", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(true)),
            new CompoundDataModels.Parameters.ParameterTemplateVariable("Table2", DataModels.InputTypes.Text, null, "Indique el nombre de la segunda tabla a concatenar", "Table", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(true)),
            
            new CompoundDataModels.Parameters.ParameterTemplate("PreserveChanges", InputTypes.Checkbox, false, "¿Preservar Cambios?"),
            
            new CompoundDataModels.Parameters.ParameterTemplate("KeepOriginal", InputTypes.Checkbox, false, "¿Mantener tablas originales?"),

            new CompoundDataModels.Parameters.ParameterTemplateVariable("NewTableName", DataModels.InputTypes.Text, null, "Indique el nombre de la nueva tabla...", "Table", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(true)),
        };
        
        // The templates are gathered in a list first and added in one AddRange call, so the
        // collection receives them in the order written above.
        parameters.AddRange(parameterList);
        
        return parameters;
    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();
        // Each leaf's first argument names a template from Parameters. Every one of the five
        // templates lands in exactly one group: Table1, Table2 and PreserveChanges under In, and
        // KeepOriginal and NewTableName under Specific.
        var groupIn = new DataModels.Parameters.ParameterGroup("In");
        groupIn.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("Table1", "First Tablename", "Name of the first table", true));
        groupIn.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("Table2", "Second Tablename", "Name of the second table", true));
        groupIn.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("PreserveChanges", "Preserve changes", "Decides which table to keep the values from in case of conflict. If checked, takes the values from the initial table", true));
        
        var groupSpecific = new DataModels.Parameters.ParameterGroup("Specific");
        groupSpecific.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("KeepOriginal", "Keep original", "Indicates whether the old tables are kept or deleted", true));
        groupSpecific.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("NewTableName", "New table name", "Name of the new table", true));
        // In is added before Specific, so the collection holds the groups in that order.
        groups.Add(groupIn);
        groups.Add(groupSpecific);
        
        return groups;
    }
}
