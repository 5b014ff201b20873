/*
 * Supplies the templates and grouping for the get-table-metadata event. There is one input naming
 * a table variable, and three outputs naming the variables that receive the column names (String)
 * and the column and row counts (Integer). Groups places the input under In and the three outputs
 * under Out. Every template is bound to the event passed in as parentEvent.
 */
namespace TableEventsIde.TableEventsIde.GetTableMetadataIde;

public static class GetTableMetadataIdeParameters
{
    public static CompoundDataModels.Parameters.ParameterTemplateCollection Parameters(CompoundDataModels.Interfaces.IEventIde parentEvent)
    {
        var parameters = new CompoundDataModels.Parameters.ParameterTemplateCollection();
        
        // Each of the three outputs passes the same list of all three output names into its
        // validation. Adding or renaming an output therefore means updating that list in all three
        // places, as well as its leaf in Groups.
        var parameterList = new List<CompoundDataModels.Parameters.ParameterTemplate>
        {
            new CompoundDataModels.Parameters.ParameterTemplateVariable("TableName", DataModels.InputTypes.Text, null, "Indique el nombre de la tabla", "Table", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(true)),
            new CompoundDataModels.Parameters.ParameterTemplateVariable("ColsNamesVariableName", DataModels.InputTypes.Text, null, "Introduzca el nombre de la variable", "String", parentEvent, null, true, new DataModels.Parameters.ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>{"ColsNamesVariableName","NumberOfColsVariableName","NumberOfRowsVariableName"}, null, null, null)),
            new CompoundDataModels.Parameters.ParameterTemplateVariable("NumberOfColsVariableName", DataModels.InputTypes.Text, null, "Introduzca el nombre de la variable", "Integer", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>{"ColsNamesVariableName","NumberOfColsVariableName","NumberOfRowsVariableName"}, null, null, null)),
            new CompoundDataModels.Parameters.ParameterTemplateVariable("NumberOfRowsVariableName", DataModels.InputTypes.Text, null, "Introduzca el nombre de la variable", "Integer", parentEvent, null, false, new DataModels.Parameters.ParameterValidationParameters(false, false, null, null, null, null, null, null, new List<string>{"ColsNamesVariableName","NumberOfColsVariableName","NumberOfRowsVariableName"}, null, null, null)),
        };
        
        // The templates are added in one call, so the collection keeps the written order: the
        // input first, then the three outputs.
        parameters.AddRange(parameterList);
        
        return parameters;
    }

    public static DataModels.Parameters.ParameterGroupCollection Groups()
    {
        var groups = new DataModels.Parameters.ParameterGroupCollection();
        // Leaf names must equal template names from Parameters. Each of the four templates is
        // placed in exactly one group: TableName under In and the three output names under Out.
        var groupIn = new DataModels.Parameters.ParameterGroup("In");
        groupIn.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("TableName","Table name",  "Name of the table", true));
        var groupOut = new DataModels.Parameters.ParameterGroup("Out");
        groupOut.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("ColsNamesVariableName","Column names variable",  "Name of the varible where the names of the columns will be stored", true));
        groupOut.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("NumberOfColsVariableName","Number of columns",  "Name of the varible where the number of columns will be stored", true));
        groupOut.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("NumberOfRowsVariableName","Number of rows",  "Name of the varible where the number of rows will be stored", true));
        // In is added before Out, so the collection holds the groups in that order.
        groups.Add(groupIn);
        groups.Add(groupOut);
        
        return groups;
    }
}
