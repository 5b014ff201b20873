/*
 * Checks every List designer class. The unnumbered theory builds each type from
 * "ListEventsIde.{name}, ListEventsIde" and feeds it values in Newtonsoft's single-quoted JSON,
 * using 'x' or true for every field, which must load and save back unchanged. One test runs the
 * saved Add and Count activities in the robot. Another checks the variable type of Count's output
 * parameter.
 */
using Xunit;

namespace BasicPackage.Tests;

public class ListEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("AddIde.AddIde", "ListAdd", "{'VariableName':'x','Item':'x'}")]
    [InlineData("ClearIde.ClearIde", "ListClear", "{'VariableName':'x'}")]
    [InlineData("ConcatIde.ConcatIde", "ListConcat", "{'VariableName':'x','VariableName2':'x','Duplicates':true,'Output':'x'}")]
    [InlineData("ContainsIde.ContainsIde", "ListContains", "{'VariableName':'x','Item':'x'}")]
    [InlineData("ConvertIde.ConvertIde", "ListConvert", "{'VariableName':'x','ConvertTo':'x','Output':'x'}")]
    [InlineData("CountIde.CountIde", "ListCount", "{'VariableName':'x','Output':'x'}")]
    [InlineData("ExceptIde.ExceptIde", "ListExcept", "{'VariableName':'x','VariableName2':'x','Output':'x'}")]
    [InlineData("GetIde.GetIde", "ListGet", "{'VariableName':'x','Method':'x','Position':'x','Output':'x'}")]
    [InlineData("IndexOfIde.IndexOfIde", "ListIndexOf", "{'VariableName':'x','Item':'x','Output':'x'}")]
    [InlineData("InsertAtIde.InsertAtIde", "ListInsertAt", "{'VariableName':'x','Item':'x','Position':'x'}")]
    [InlineData("IntersectIde.IntersectIde", "ListIntersect", "{'VariableName':'x','VariableName2':'x','Output':'x'}")]
    [InlineData("IsEmptyIde.IsEmptyIde", "ListIsEmpty", "{'VariableName':'x'}")]
    [InlineData("JoinIde.JoinIde", "ListJoin", "{'VariableName':'x','Delimiter':'x','Output':'x'}")]
    [InlineData("LastIndexOfIde.LastIndexOfIde", "ListLastIndexOf", "{'VariableName':'x','Item':'x','Output':'x'}")]
    [InlineData("RemoveAtIde.RemoveAtIde", "ListRemoveAt", "{'VariableName':'x','Method':'x','Position':'x'}")]
    [InlineData("RemoveIde.RemoveIde", "ListRemove", "{'VariableName':'x','Item':'x'}")]
    [InlineData("RemoveRangeIde.RemoveRangeIde", "ListRemoveRange", "{'VariableName':'x','RangeStart':'x','RangeLength':'x'}")]
    [InlineData("ReverseIde.ReverseParametersIde", "ListReverse", "{'VariableName':'x'}")]
    [InlineData("ShuffleIde.ShuffleParametersIde", "ListShuffle", "{'VariableName':'x'}")]
    [InlineData("SortIde.SortParametersIde", "ListSort", "{'VariableName':'x','Reverse':true}")]
    [InlineData("SplitIde.SplitIde", "ListSplit", "{'StringVariable':'x','Delimiter':'x','Output':'x'}")]
    [InlineData("SumIde.SumIde", "ListSum", "{'VariableName':'x','Output':'x'}")]
    [InlineData("ToLowerIde.ToLowerParametersIde", "ListToLower", "{'VariableName':'x'}")]
    [InlineData("ToUpperIde.ToUpperParametersIde", "ListToUpper", "{'VariableName':'x'}")]
    [InlineData("TrimIde.TrimParametersIde", "ListTrim", "{'VariableName':'x','TrimType':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"ListEventsIde.{type}, ListEventsIde"), eventName, values);

    // what the designer saves, the robot runs: Add then Count
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        // The flow starts with one String list variable l holding ['a']. Add appends 'b', and
        // Count then writes into the variable named 'n'.
        var r = DesignerRoundTrip.Run("[{'Name':'l','Type':'String','IsList':true,'Value':['a']}]",
            (Type.GetType("ListEventsIde.AddIde.AddIde, ListEventsIde"), "{'VariableName':'l','Item':'b'}"),
            (Type.GetType("ListEventsIde.CountIde.CountIde, ListEventsIde"), "{'VariableName':'l','Output':'n'}"));
        Assert.False(r.Failed, r.Output);
        // The list holds 'a' plus the added 'b', so Count gives 2.
        Assert.Equal(2, r.Var("n").Value);
    }

    // a new Count names no output variable: Integer is the output variable's type
    [Fact]
    public void CountOutputIsAnIntegerVariable()
    {
        // The designer is built from its type name, and its defaults are loaded before the Output
        // parameter is read.
        var ide = DesignerRoundTrip.New("ListEventsIde.CountIde.CountIde, ListEventsIde");
        ide.LoadActivityParametersDefault();
        // Output is a variable-template parameter, so the cast gives access to its bound data and
        // its required variable type.
        var output = (CompoundDataModels.Parameters.ParameterTemplateVariable)ide.EventParameters["Output"];
        // A fresh Count is bound to no variable, yet it already requires an Integer one.
        Assert.Equal((null, "Integer"), (output.ParameterData, output.VariableType));
    }
}
