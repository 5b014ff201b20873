/*
 * Runs each table event through ActivityFlow against a fixed set of robot variables and checks the
 * resulting tables with Show, which flattens a DataTable into "header|row|row" text. Run supplies
 * the tables t, t2 and n plus list, string and integer variables the events read or write. It also
 * injects TableName:'t', so most cases name only columns, positions and outputs. New-table cases
 * also check that the source is intact. Rejection cases check the exception type, the localized
 * message and that t is unchanged.
 */
using System.Data;
using Exceptions.generic;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;

namespace BasicPackage.Tests;

public class TableEventsTests
{
    /// <summary>
    /// Two rows with columns A, B, C; B holds dash-separated text for the split cases.
    /// </summary>
    const string Rows = "[{A:'1',B:'x-1',C:'2'},{A:'3',B:'y-2',C:'3'}]";

    /// <summary>
    /// Builds one robot variable as JSON; a null rows string gives a table whose Value is a JSON
    /// null, as used for the output table n.
    /// </summary>
    internal static JObject Table(string name, string rows) =>
        new() { ["Name"] = name, ["Type"] = "Table", ["IsTable"] = true, ["Value"] = rows == null ? JValue.CreateNull() : JToken.Parse(rows) };

    /// <summary>
    /// Every "{" in the parameters, nested ones included, gets TableName:'t' after it, so
    /// RowFilter's condition objects carry it too. A case that also lists TableName, like the
    /// AddRow rejection with 's', has its own value after the injected one.
    /// </summary>
    static FlowResult Run(string ev, string json) => ActivityFlow.Run(new[]
    {
        Table("t", Rows), Table("t2", "[{K:'3',V:'v3'},{K:'9',V:'v9'}]"), Table("n", null),
        ActivityFlow.Var("cols", "String", new[] { "A", "B" }, true), ActivityFlow.Var("row", "String", new[] { "5", "z-9", "6" }, true),
        ActivityFlow.Var("o", "String", ""), ActivityFlow.Var("names", "String", Array.Empty<string>(), true),
        ActivityFlow.Var("nc", "Integer", 0), ActivityFlow.Var("nr", "Integer", 0), ActivityFlow.Var("s", "String", "x"), ActivityFlow.Var("pos", "Integer", new[] { 3, 1 }, true),
    }, (ev, json.Replace("{", "{TableName:'t',")));

    /// <summary>Header and rows: "A,B|1,x".</summary>
    static string Show(object table) => table is DataTable t
        ? string.Join("|", new[] { string.Join(",", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }
            .Concat(t.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray))))
        : null;

    /// <summary>
    /// Positions count from 1: AddCol at '2' puts N second, DeleteCol '3' drops C, and MoveCol from
    /// 1 to 3 gives B,C,A. In the CompareCols case writing into C, row one (1 == 2 is false) keeps
    /// C's value 2 through ResultFalse 'C', and row two (3 == 3) gets "eq". SplitCol on '-' makes
    /// B_1 and B_2, while SeparatorPosition '2' cuts "x-1" into "x" and "-1". DeleteRow from 1 to 2
    /// leaves only the header.
    /// </summary>
    [Theory]
    [InlineData("AddCol", "{ColumnName:'N',ColumnPosition:'2',ColumnType:'String'}", "A,N,B,C|1,,x-1,2|3,,y-2,3")]
    [InlineData("AddCol", "{ColumnName:'N',ColumnType:'Integer'}", "A,B,C,N|1,x-1,2,|3,y-2,3,")]
    [InlineData("CompareCols", "{ColumnName1:'A',ColumnName2:'C',OperatorComp:'<',ColumnNameComparison:'R',ResultTrue:'A',ResultFalseCustom:'no'}", "A,B,C,R|1,x-1,2,1|3,y-2,3,no")]
    [InlineData("CompareCols", "{ColumnName1:'A',ColumnName2:'C',OperatorComp:'==',ColumnNameComparison:'C',ResultTrueCustom:'eq',ResultFalse:'C'}", "A,B,C|1,x-1,2|3,y-2,eq")]
    [InlineData("DeleteCol", "{ColumnName:'B'}", "A,C|1,2|3,3")]
    [InlineData("DeleteCol", "{ColumnPosition:'3'}", "A,B|1,x-1|3,y-2")]
    [InlineData("JoinCols", "{ColumnsName:'cols',Separator:'/',NewColName:'J',KeepOriginal:false}", "J,C|1/x-1,2|3/y-2,3")]
    [InlineData("MoveCol", "{ColumnName:'C',PositionEnd:'1'}", "C,A,B|2,1,x-1|3,3,y-2")]
    [InlineData("MoveCol", "{PositionStart:'1',PositionEnd:'3'}", "B,C,A|x-1,2,1|y-2,3,3")]
    [InlineData("RenameHeader", "{ColumnName:'B',NewName:'Z'}", "A,Z,C|1,x-1,2|3,y-2,3")]
    [InlineData("RenameHeader", "{ColumnPosition:'2',NewName:'Z'}", "A,Z,C|1,x-1,2|3,y-2,3")]
    [InlineData("SelectCol", "{ColumnsName:'cols'}", "A,B|1,x-1|3,y-2")]
    [InlineData("SplitCol", "{ColumnName:'B',Separator:'-',KeepOriginal:false}", "A,B_1,B_2,C|1,x,1,2|3,y,2,3")]
    [InlineData("SplitCol", "{ColumnPosition:'2',SeparatorPosition:'2',KeepOriginal:true}", "A,B,B_1,B_2,C|1,x-1,x,-1,2|3,y-2,y,-2,3")]
    [InlineData("SwapCols", "{ColumnNameStart:'A',ColumnNameEnd:'C'}", "C,B,A|2,x-1,1|3,y-2,3")]
    [InlineData("SwapCols", "{PositionStart:'1',PositionEnd:'2'}", "B,A,C|x-1,1,2|y-2,3,3")]
    [InlineData("AddRow", "{Values:'row'}", "A,B,C|1,x-1,2|3,y-2,3|5,z-9,6")]
    [InlineData("DeleteRow", "{PositionStart:'1'}", "A,B,C|3,y-2,3")]
    [InlineData("DeleteRow", "{PositionStart:'1',PositionEnd:'2'}", "A,B,C")]
    [InlineData("RowFilter", "{Column:'ColumnName',Condition:{ConditionGroups:[{Conditions:[{CondInitial:'A',Operator:'Numeric:Greater than',CondEnd:'2'}]}]}}", "A,B,C|3,y-2,3")]
    [InlineData("RowFilter", "{Column:'ColumnName',Condition:{ConditionGroups:[{Conditions:[{CondInitial:'A',Operator:'Numeric:Different',CondEnd:'3'}]}]}}", "A,B,C|1,x-1,2")]
    [InlineData("RowFilter", "{Column:'ColumnName',Condition:{ConditionGroups:[{Conditions:[{CondInitial:'B',Operator:'String:Contains',CondEnd:'x'}]},{Conditions:[{CondInitial:'C',Operator:'Numeric:Equal',CondEnd:'3'}]}]}}", "A,B,C|1,x-1,2|3,y-2,3")]
    [InlineData("EditCell", "{ColumnName:'B',RowPosition:'2',NewValue:'q'}", "A,B,C|1,x-1,2|3,q,3")]
    [InlineData("EditCell", "{ColumnPosition:'1',RowPosition:'1',NewValue:'q'}", "A,B,C|q,x-1,2|3,y-2,3")]
    public void ChangesTheTable(string ev, string json, string expected)
    {
        // Case names omit the "DataTable" prefix of the robot's event names. In the two-group
        // RowFilter case, row one matches only the Contains group and row two only the Equal
        // group. Both rows stay, so a row is kept when any group matches.
        var r = Run("DataTable" + ev, json);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, Show(r.Var("t").Value));
    }

    /// <summary>
    /// SelectCol reads positions from pos, [3, 1], so the new table has C then A. JoinTables
    /// matches t.A to t2.K, and only "3" is in both, giving one row with t2's V appended and K left
    /// out.
    /// </summary>
    [Theory]
    [InlineData("SelectCol", "{ColumnsPosition:'pos',NewTableName:'n'}", "C,A|2,1|3,3")]
    [InlineData("ConcatenateTables", "{Table1:'t',Table2:'t',NewTableName:'n',KeepOriginal:true}", "A,B,C|1,x-1,2|3,y-2,3|1,x-1,2|3,y-2,3")]
    [InlineData("JoinTables", "{Table1:'t',Table2:'t2',ColumnNameTable1:'A',ColumnNameTable2:'K',NewTableName:'n'}", "A,B,C,V|3,y-2,3,v3")]
    public void MakesANewTable(string ev, string json, string expected)
    {
        var r = Run("DataTable" + ev, json);
        Assert.False(r.Failed, r.Output);
        // Last plus Single check that the result replaced the existing null n rather than adding a
        // second variable of that name.
        Assert.Equal(expected, Show(r.Variables.Last(v => v.Name == "n").Value));
        Assert.Single(r.Variables, v => v.Name == "n");
        Assert.Equal("A,B,C|1,x-1,2|3,y-2,3", Show(r.Var("t").Value));
    }

    [Theory]
    [InlineData("Datetime:Different", "2024-01-01")]
    [InlineData("Datetime:Greater or equal than", "2024-02-01")]
    [InlineData("Datetime:Less or equal than", "2024-01-01,2024-02-01")]
    public void RowFilterComparesDatesByColumnPosition(string op, string expected)
    {
        // Table d is passed directly rather than through Run, so no TableName is injected; the
        // doubled braces come out single after interpolation. Column '1' is the date column.
        // Against 2024-02-01, Different keeps only 2024-01-01, Greater or equal only 2024-02-01,
        // and Less or equal both.
        var r = ActivityFlow.Run(new[] { Table("d", "[{D:'2024-01-01'},{D:'2024-02-01'}]") }, ("DataTableRowFilter",
            $"{{TableName:'d',Column:'ColumnPosition',Condition:{{ConditionGroups:[{{Conditions:[{{CondInitial:'1',Operator:'{op}',CondEnd:'2024-02-01'}}]}}]}}}}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, string.Join(",", ((DataTable)r.Var("d").Value).Rows.Cast<DataRow>().Select(row => row[0])));
    }

    [Theory]
    [InlineData("{ColumnName:'B',RowPosition:'2',OutputVariable:'o'}", "y-2")]
    [InlineData("{ColumnPosition:'3',RowPosition:'1',OutputVariable:'o'}", "2")]
    public void GetCellValueReadsOneCell(string json, string expected)
    {
        // Row 2 of column B is "y-2"; row 1 of column 3 is "2".
        var r = Run("DataTableGetCellValue", json);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, r.Var("o").Value);
    }

    [Fact]
    public void GetTableMetadataGivesNamesAndCounts()
    {
        // Table t should give names A, B, C, three columns and two rows.
        var r = Run("DataTableGetTableMetadata", "{ColsNamesVariableName:'names',NumberOfColsVariableName:'nc',NumberOfRowsVariableName:'nr'}");
        Assert.False(r.Failed, r.Output);
        Assert.Equal(new List<string> { "A", "B", "C" }, r.Var("names").Value);
        Assert.Equal(3, r.Var("nc").Value);
        Assert.Equal(2, r.Var("nr").Value);
    }

    [Fact]
    public void ConcatenateWithoutKeepOriginalDropsTheSourceTables()
    {
        // Without KeepOriginal both sources are gone afterwards and n holds all 2 + 2 rows. The
        // second run names the output t: the combined table survives under that name, while t2 is
        // still removed.
        var r = Run("DataTableConcatenateTables", "{Table1:'t',Table2:'t2',NewTableName:'n'}");
        Assert.False(r.Failed, r.Output);
        Assert.Null(r.Var("t"));
        Assert.Null(r.Var("t2"));
        Assert.Equal(4, ((DataTable)r.Var("n").Value).Rows.Count);
        r = Run("DataTableConcatenateTables", "{Table1:'t',Table2:'t2',NewTableName:'t'}");
        Assert.Equal(4, ((DataTable)r.Var("t").Value).Rows.Count);
        Assert.Null(r.Var("t2"));
    }

    [Fact]
    public void RowFilterCountsPositionsFromOneAndReadsEmptyCells()
    {
        // Column '1' is A. "String:Is empty" takes no CondEnd and counts the JSON null as empty,
        // so only the first row stays and Show prints its cell as nothing.
        var r = ActivityFlow.Run(new[] { Table("d", "[{A:null,B:'x'},{A:'1',B:'y'}]") }, ("DataTableRowFilter",
            "{TableName:'d',Column:'ColumnPosition',Condition:{ConditionGroups:[{Conditions:[{CondInitial:'1',Operator:'String:Is empty'}]}]}}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("A,B|,x", Show(r.Var("d").Value));
    }

    /// <summary>
    /// Each case names something absent: column Q, row 9 of two, column 7 of three, row 5, join
    /// column Q in t2, or the String variable s used as a table.
    /// </summary>
    [Theory]
    [InlineData("DataTableDeleteCol", "{ColumnName:'Q'}")]
    [InlineData("DataTableGetCellValue", "{ColumnName:'Q',RowPosition:'1',OutputVariable:'o'}")]
    [InlineData("DataTableGetCellValue", "{ColumnName:'A',RowPosition:'9',OutputVariable:'o'}")]
    [InlineData("DataTableEditCell", "{ColumnPosition:'7',RowPosition:'1',NewValue:'q'}")]
    [InlineData("DataTableDeleteRow", "{PositionStart:'5'}")]
    [InlineData("DataTableJoinTables", "{Table1:'t',Table2:'t2',ColumnNameTable1:'A',ColumnNameTable2:'Q',NewTableName:'n'}")]
    [InlineData("DataTableAddRow", "{TableName:'s',Values:'row'}")]
    public void RejectsAMissingColumnRowOrTable(string ev, string json)
    {
        var r = Run(ev, json);
        Assert.True(r.Failed);
        Assert.IsType<TableEventsException>(r.Last().Exception);
        Assert.DoesNotContain("Table_Column", r.Last().Exception.ToString());
        Assert.Equal("A,B,C|1,x-1,2|3,y-2,3", Show(r.Var("t").Value));
    }

    /// <summary>
    /// A missing ColumnNameTable1 yields the Table1-mandatory key, a missing NewTableName the
    /// output-name key, and a String variable as Table1 the not-a-table key.
    /// </summary>
    [Theory]
    [InlineData("{Table1:'t',Table2:'t2',ColumnNameTable2:'K',NewTableName:'n'}", "Table_ExceptionTable1Mandatory")]
    [InlineData("{Table1:'t',Table2:'t2',ColumnNameTable1:'A',ColumnNameTable2:'K'}", "Table_ExceptionOutputTableName")]
    [InlineData("{Table1:'s',Table2:'t2',ColumnNameTable1:'A',ColumnNameTable2:'K',NewTableName:'n'}", "Table_ExceptionVariableNotTable")]
    public void JoinTablesNamesTheMissingInput(string json, string key)
    {
        var r = Run("DataTableJoinTables", json);
        Assert.True(r.Failed);
        // Translate gets only the key here, while the text and XML tests also pass
        // "BasicPackageTranslator".
        Assert.Equal(Translator.Localization.Translate(key), r.Last().Exception.Message);
    }
}
