/*
 * Tests for the table designer classes. Each class's defaults must survive a load-and-save through
 * DesignerRoundTrip. The row-filter and compare-columns assistants are driven through rendered
 * markup inside an AssistantHost, and the parameters they save are then executed by the robot via
 * ActivityFlow. The robot runs use JSON tables from TableEventsTests.Table, which are separate
 * from the DataTable variables the designer sees. So each test checks both the saved parameter
 * values and the rows they produce at run time.
 */
using System.Data;
using Bunit;
using CompoundDataModels.Variables;
using Xunit;

namespace BasicPackage.Tests;

public class TableEventsIdeTests
{
    /// <summary>
    /// Joined with each type path and ", TableEventsIde" into an assembly-qualified name, e.g.
    /// "TableEventsIde.RowEventsIde.AddRowIde.AddRowIde, TableEventsIde".
    /// </summary>
    const string Ns = "TableEventsIde.";

    [Theory]
    [InlineData("RowEventsIde.AddRowIde.AddRowIde", "DataTableAddRow")]
    [InlineData("RowEventsIde.DeleteRowIde.DeleteRowIde", "DataTableDeleteRow")]
    [InlineData("RowEventsIde.RowFilterIde.RowFilterIde", "DataTableRowFilter")]
    [InlineData("ColEventsIde.AddColIde.AddColIde", "DataTableAddCol")]
    [InlineData("ColEventsIde.CompareColsIde.CompareColsIde", "DataTableCompareCols")]
    [InlineData("ColEventsIde.DeleteColIde.DeleteColIde", "DataTableDeleteCol")]
    [InlineData("ColEventsIde.JoinColsIde.JoinColsIde", "DataTableJoinCols")]
    [InlineData("ColEventsIde.MoveColIde.MoveColIde", "DataTableMoveCol")]
    [InlineData("ColEventsIde.RenameHeaderIde.RenameHeaderIde", "DataTableRenameHeader")]
    [InlineData("ColEventsIde.SelectColIde.SelectColIde", "DataTableSelectCol")]
    [InlineData("ColEventsIde.SplitColIde.SplitColIde", "DataTableSplitCol")]
    [InlineData("ColEventsIde.SwapColsIde.SwapColsIde", "DataTableSwapCols")]
    [InlineData("CellEventsIde.EditCellIde.EditCellIde", "DataTableEditCell")]
    [InlineData("CellEventsIde.GetCellValueIde.GetCellValueIde", "DataTableGetCellValue")]
    [InlineData("TableEventsIde.ConcatenateTablesIde.ConcatenateTablesIde", "DataTableConcatenateTables")]
    [InlineData("TableEventsIde.GetTableMetadataIde.GetTableMetadataIde", "DataTableGetTableMetadata")]
    [InlineData("TableEventsIde.JoinTablesIde.JoinTablesIde", "DataTableJoinTables")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string notText = "") =>
        DesignerRoundTrip.CheckFilled($"{Ns}{type}, TableEventsIde", eventName, notText);

    /// <summary>
    /// Builds a designer-side table variable with columns A and B and one row per number.
    /// Table("t", 1, 2, 3) gives rows ("1","x1"), ("2","x2"), ("3","x3"); with no numbers the table
    /// has both columns and no rows.
    /// </summary>
    static VariableIde Table(string name, params int[] a)
    {
        var t = new DataTable();
        t.Columns.Add("A");
        t.Columns.Add("B");
        foreach (var v in a) t.Rows.Add(v.ToString(), "x" + v);
        return new VariableIde(AssistantHost.Var(name, "Table", t));
    }

    // ConditionalAssistant: table, column mode and one condition with the designer's operator name; the saved filter runs in the robot
    [Fact]
    public void ConditionalAssistantBuildsTheFilterTheRobotRuns()
    {
        var ide = new TableEventsIde.RowEventsIde.RowFilterIde.RowFilterIde();
        ide.LoadActivityParametersDefault();
        // The setup delegate adds table t to the designer's variables, so the table drop-down has
        // an entry named t to select.
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(Table("t", 1, 2, 3)));
        // The first select picks the table and the row-filter select the column mode. The first
        // data-input-type input takes the column A, the dropdown the designer's operator name, and
        // the second input the compared value 2.
        host.Modal.FindAll("select")[0].Change("t");
        host.Modal.Find("select.brk-rowfilter-select").Change("ColumnName");
        host.Modal.FindAll("input[data-input-type]")[0].Change("A");
        host.Modal.Find("select.dropdown").Change("Numeric:Different");
        host.Modal.FindAll("input[data-input-type]")[1].Change("2");
        host.Accept();

        Assert.Equal(("t", "ColumnName"), ((string)host["TableName"], (string)host["Column"]));
        // The saved parameters run unchanged against a robot table with A = 1, 2, 3; "Different
        // from 2" keeps rows 1 and 3.
        var json = ide.GetBaseActivityFromParameters().ActivityParameters;
        var r = ActivityFlow.Run([TableEventsTests.Table("t", "[{A:'1'},{A:'2'},{A:'3'}]")],
            ("DataTableRowFilter", json));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("1,3", string.Join(",", ((DataTable)r.Var("t").Value).Rows.Cast<DataRow>().Select(row => row["A"])));
    }

    // ConditionalAssistant: the "+" beside the table drop-down adds a table variable and takes it as the table
    [Fact]
    public void ConditionalAssistantPlusAddsATableVariable()
    {
        var ide = new TableEventsIde.RowEventsIde.RowFilterIde.RowFilterIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide);
        // The click must both add a Table-typed variable named TableName1 and set the TableName
        // parameter to that name.
        host.Modal.Find("input.brk-rowfilter-addvariable-button").Click();

        Assert.Contains(host.Data.DataManagementInstance.Variables, v => v.Variable.Name == "TableName1" && v.Variable.ExpandedType.Name == "Table");
        Assert.Equal("TableName1", host["TableName"]);
    }

    // CompareColsAssistant: the chosen result column is saved as that column's name, a custom result as its text
    [Fact]
    public void CompareColsAssistantSavesTheChosenColumns()
    {
        var ide = new TableEventsIde.ColEventsIde.CompareColsIde.CompareColsIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide);
        host.Modal.Find("#brk-validation-tablename").Change("t");
        host.Modal.Find("#brk-validation-columnname1").Change("A");
        host.Modal.Find("#brk-validation-columnname2").Change("B");
        host.Modal.Find("#brk-validation-columnamecomparison").Change("Same");
        // SecondColumn saves ResultTrue as the second column's name B. Custom leaves ResultFalse
        // null and saves the typed "no" as ResultFalseCustom.
        host.Modal.FindAll("select.brk-comparecols-select")[0].Change("SecondColumn");
        host.Modal.FindAll("select.brk-comparecols-select")[1].Change("Custom");
        host.Modal.Find("#brk-validation-resultfalsecustom").Change("no");
        host.Accept();

        Assert.Equal(("t", "A", "B", "Same", "B", null, "no"), ((string)host["TableName"], (string)host["ColumnName1"], (string)host["ColumnName2"],
            (string)host["ColumnNameComparison"], (string)host["ResultTrue"], (string)host["ResultFalse"], (string)host["ResultFalseCustom"]));
        // Row (1,1) is Same and gets column B's value "1". Row (1,2) gets the custom "no". Both
        // results go to the column named by ColumnNameComparison.
        var r = ActivityFlow.Run([TableEventsTests.Table("t", "[{A:'1',B:'1'},{A:'1',B:'2'}]")],
            ("DataTableCompareCols", ide.GetBaseActivityFromParameters().ActivityParameters));
        Assert.Equal("1,no", string.Join(",", ((DataTable)r.Var("t").Value).Rows.Cast<DataRow>().Select(row => row["Same"])));
    }

    // opened once over a filled table, then where no table variable has rows: it opens on the activity's own table
    [Fact]
    public void CompareColsAssistantOpensAgainWithoutTables()
    {
        var ide = new TableEventsIde.ColEventsIde.CompareColsIde.CompareColsIde();
        ide.LoadActivityParametersDefault();
        // The first host is disposed at once, so only its effect on the shared ide object carries
        // over to the second host, which gets no table variables.
        new AssistantHost(ide, d => d.DataManagementInstance.Variables.Add(Table("t", 1))).Dispose();
        using var host = new AssistantHost(ide);
        Assert.NotNull(host.Modal.Find("#brk-validation-tablename"));
    }
}
