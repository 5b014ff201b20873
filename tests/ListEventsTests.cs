/*
 * Runs each List activity in the robot and checks either the list it changes, the output variable
 * it writes, the exit it takes or the localized error it raises. ActivityFlow turns (event, loose
 * JSON) pairs into a chained flow and gives the last activity known exit ids. ListEventsTests
 * builds the list variables, injects the shared parameter names into each row's JSON and compares
 * the results as comma-joined text through Show.
 */
using System.Collections;
using DataModels;
using Exceptions.generic;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;

namespace BasicPackage.Tests;

/// <summary>Builds a flow of activities run one after the other through the robot's runner; the last one's exits end the flow.</summary>
internal static class ActivityFlow
{
    /// <summary>
    /// These are fixed exit ids for the last activity, used to tell which exit the flow took.
    /// </summary>
    public static readonly Guid True = Guid.Parse("00000000-0000-0000-0000-0000000000f1"), False = Guid.Parse("00000000-0000-0000-0000-0000000000f0");

    /// <summary>Activities are (EventName, parameters JSON in Newtonsoft's loose syntax); the last one leaves by True or False.</summary>
    public static FlowResult Run(IEnumerable<JObject> variables, params (string Event, string Json)[] activities) =>
        FlowRunner.Run(Flow.Chain(variables.ToArray(), activities.Select((a, i) =>
        {
            // Newtonsoft parses the loose syntax, with unquoted keys and single quotes, that the
            // test rows use.
            var p = JObject.Parse(a.Json);
            // Only the last activity gets these exits, so a condition's result shows as the True
            // or False id.
            if (i == activities.Length - 1) { p["IdNextActivityTrue"] = True.ToString(); p["IdNextActivityFalse"] = False.ToString(); }
            // The object cast gives every tuple the same (string, object) type for the array.
            return (a.Event, (object)p);
        }).ToArray()));

    /// <summary>
    /// A null value becomes an explicit JSON null. Any other value is serialized as given, for
    /// example a string array for a list.
    /// </summary>
    public static JObject Var(string name, string type, object value, bool list = false) =>
        new() { ["Name"] = name, ["Type"] = type, ["IsList"] = list, ["Value"] = value == null ? JValue.CreateNull() : JToken.FromObject(value) };

    public static ActivityResult Last(this FlowResult result) => result.Steps[^1].Result;

    /// <summary>A value as text: list items joined by ",".</summary>
    public static string Show(object value) => value is IEnumerable e and not string ? string.Join(",", e.Cast<object>()) : value?.ToString();
}

public class ListEventsTests
{
    /// <summary>
    /// Both lists share one element type. With no second list, l2 is an empty list.
    /// </summary>
    static FlowResult Run(string ev, string json, string type, string list, string list2 = null) =>
        ActivityFlow.Run(new[] { L("l", type, list), L("l2", type, list2 ?? "") }, (ev, json));

    /// <summary>
    /// An empty string becomes an empty list, because "".Split('|') would give one empty item.
    /// Otherwise "a|b" gives the items a and b.
    /// </summary>
    static JObject L(string name, string type, string items) => ActivityFlow.Var(name, type,
        items.Length == 0 ? Array.Empty<string>() : items.Split('|'), true);

    [Theory]
    [InlineData("ListAdd", "{Item:'c'}", "a|b", "a,b,c")]
    [InlineData("ListClear", "{}", "a|b", "")]
    [InlineData("ListInsertAt", "{Item:'x',Position:'2'}", "a|b", "a,x,b")]
    [InlineData("ListRemove", "{Item:'a'}", "a|b", "b")]
    [InlineData("ListRemoveAt", "{Method:'Position',Position:'2'}", "a|b|c", "a,c")]
    [InlineData("ListRemoveAt", "{Method:'Last'}", "a|b|c", "a,b")]
    [InlineData("ListRemoveRange", "{RangeStart:'2',RangeLength:'2'}", "a|b|c|d", "a,d")]
    [InlineData("ListReverse", "{}", "a|b|c", "c,b,a")]
    [InlineData("ListSort", "{}", "b|c|a", "a,b,c")]
    [InlineData("ListSort", "{Reverse:true}", "b|c|a", "c,b,a")]
    [InlineData("ListToLower", "{}", "A|bC", "a,bc")]
    [InlineData("ListToUpper", "{}", "A|bC", "A,BC")]
    [InlineData("ListTrim", "{TrimType:'Start & End'}", " a | b ", "a,b")]
    [InlineData("ListTrim", "{TrimType:'Start'}", " a | b ", "a ,b ")]
    [InlineData("ListTrim", "{TrimType:'End'}", " a | b ", " a, b")]
    public void ChangesTheListInPlace(string ev, string json, string list, string expected)
    {
        // Replacing the opening brace puts VariableName:'l' first, so "{Item:'c'}" becomes
        // "{VariableName:'l',Item:'c'}". Positions are 1-based: InsertAt 2 on a|b gives a,x,b, and
        // RemoveRange from 2 with length 2 on a|b|c|d removes b and c.
        var r = Run(ev, json.Replace("{", "{VariableName:'l',"), "String", list);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, ActivityFlow.Show(r.Var("l").Value));
    }

    [Fact]
    public void ItemTextIsComparedAsTheListsType()
    {
        // The item text '3' is compared as an Integer. The last 3 in 5|3|8|3 is the fourth item,
        // so the result is 4.
        Assert.Equal("4", ActivityFlow.Show(Run("ListLastIndexOf", "{VariableName:'l',Item:'3',Output:'o'}", "Integer", "5|3|8|3").Var("o").Value));
        Assert.Equal("5,8", ActivityFlow.Show(Run("ListRemove", "{VariableName:'l',Item:'3'}", "Integer", "5|3|8").Var("l").Value));
    }

    [Fact]
    public void ShuffleKeepsTheItems()
    {
        // Thirty items make it practically impossible for a shuffle to leave the order unchanged,
        // which the NotEqual check relies on.
        var items = string.Join("|", Enumerable.Range(1, 30));
        var r = Run("ListShuffle", "{VariableName:'l'}", "Integer", items);
        var result = ((List<int>)r.Var("l").Value);
        // Sorting the result gives back 1..30, so no item was lost or duplicated.
        Assert.Equal(Enumerable.Range(1, 30), result.Order());
        Assert.NotEqual(Enumerable.Range(1, 30), result);
    }

    /// <summary>
    /// Indexes are 1-based and -1 means not found. In these rows Concat with Duplicates:true gives
    /// a,b,c and with false keeps both b's, and Intersect keeps the order of the first list.
    /// </summary>
    [Theory]
    [InlineData("ListCount", "{}", "String", "a|b|c", null, "3")]
    [InlineData("ListGet", "{Method:'First'}", "String", "a|b|c", null, "a")]
    [InlineData("ListGet", "{Method:'Last'}", "String", "a|b|c", null, "c")]
    [InlineData("ListGet", "{Method:'Position',Position:'2'}", "String", "a|b|c", null, "b")]
    [InlineData("ListIndexOf", "{Item:'2'}", "Integer", "1|2|2", null, "2")]
    [InlineData("ListIndexOf", "{Item:'9'}", "Integer", "1|2|2", null, "-1")]
    [InlineData("ListLastIndexOf", "{Item:'a'}", "String", "a|b|a|c", null, "3")]
    [InlineData("ListLastIndexOf", "{Item:'z'}", "String", "a|b|c", null, "-1")]
    [InlineData("ListJoin", "{Delimiter:'-'}", "String", "a|b", null, "a-b")]
    [InlineData("ListJoin", "{Delimiter:'Tab'}", "String", "a|b", null, "a\tb")]
    [InlineData("ListSum", "{}", "Integer", "1|2|3", null, "6")]
    [InlineData("ListSum", "{}", "Decimal", "1.5|2", null, "3.5")]
    [InlineData("ListConcat", "{VariableName2:'l2',Duplicates:true}", "String", "a|b", "b|c", "a,b,c")]
    [InlineData("ListConcat", "{VariableName2:'l2',Duplicates:false}", "String", "a|b", "b|c", "a,b,b,c")]
    [InlineData("ListExcept", "{VariableName2:'l2'}", "String", "a|b|c", "b", "a,c")]
    [InlineData("ListIntersect", "{VariableName2:'l2'}", "String", "a|b|c", "c|b|x", "b,c")]
    public void WritesTheOutputVariable(string ev, string json, string type, string list, string list2, string expected)
    {
        // Every row gets VariableName 'l' and Output 'o', so the result is always read from o.
        var r = Run(ev, json.Replace("{", "{VariableName:'l',Output:'o',"), type, list, list2);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, ActivityFlow.Show(r.Var("o").Value));
    }

    [Fact]
    public void JoinNewLineUsesTheLineBreak()
    {
        // The delimiter name NewLine maps to Environment.NewLine, just as 'Tab' maps to \t.
        var r = Run("ListJoin", "{VariableName:'l',Output:'o',Delimiter:'NewLine'}", "String", "a|b");
        Assert.Equal("a" + Environment.NewLine + "b", r.Var("o").Value);
    }

    [Theory]
    [InlineData("Integer", typeof(int))]
    [InlineData("Decimal", typeof(double))]
    [InlineData("Datetime", typeof(DateTime))]
    [InlineData("String", typeof(string))]
    public void ConvertGivesAListOfTheTargetType(string to, Type element)
    {
        // The source is a String list holding "12", or "2024-01-02" for Datetime, so that every
        // conversion succeeds.
        var r = Run("ListConvert", $"{{VariableName:'l',Output:'o',ConvertTo:'{to}'}}", "String", to == "Datetime" ? "2024-01-02" : "12");
        Assert.False(r.Failed, r.Output);
        // The runtime value is a List<T> of the target type, with double for Decimal.
        Assert.Equal(typeof(List<>).MakeGenericType(element), r.Var("o").Value.GetType());
        // The variable's declared type name matches the ConvertTo text.
        Assert.Equal(to, r.Var("o").ExpandedType.Name);
    }

    [Fact]
    public void SplitMakesAStringList()
    {
        // '{s}' refers to the variable, so the text that gets split is "a;b;c".
        var r = ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", "a;b;c") },
            ("ListSplit", "{StringVariable:'{s}',Delimiter:';',Output:'o'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(new List<string> { "a", "b", "c" }, r.Var("o").Value);
    }

    [Theory]
    [InlineData("ListContains", "{Item:'b'}", "a|b", true)]
    [InlineData("ListContains", "{Item:'z'}", "a|b", false)]
    [InlineData("ListIsEmpty", "{}", "", true)]
    [InlineData("ListIsEmpty", "{}", "a", false)]
    public void ConditionTakesTheMatchingExit(string ev, string json, string list, bool exit)
    {
        // A true result makes Success true and leads to the True exit id, and a false one leads to
        // the False id.
        var r = Run(ev, json.Replace("{", "{VariableName:'l',"), "String", list);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(exit, r.Last().Success);
        Assert.Equal(exit ? ActivityFlow.True : ActivityFlow.False, exit ? r.Last().NextActivityTrue : r.Last().NextActivityFalse);
    }

    [Theory]
    [InlineData("ListToLower", "{}", "Integer", "Lists_ExceptionStringType")]
    [InlineData("ListToUpper", "{}", "Integer", "Lists_ExceptionStringType")]
    [InlineData("ListTrim", "{}", "Integer", "Lists_ExceptionStringType")]
    [InlineData("ListJoin", "{Delimiter:','}", "Integer", "Lists_ExceptionStringType")]
    [InlineData("ListSum", "{}", "String", "Lists_ExceptionNumericType")]
    [InlineData("ListGet", "{Method:'Position',Position:'4'}", "String", "Lists_ExceptionOutOfRange")]
    [InlineData("ListInsertAt", "{Item:'1',Position:'9'}", "String", "Lists_ExceptionOutOfRange")]
    [InlineData("ListRemoveAt", "{Method:'Position',Position:'4'}", "String", "Lists_ExceptionOutOfRange")]
    [InlineData("ListRemoveRange", "{RangeStart:'2',RangeLength:'3'}", "String", "Lists_ExceptionOutOfRange")]
    [InlineData("ListConcat", "{VariableName2:'s'}", "String", "Lists_ExceptionConcatNotListType")]
    public void RejectsWithTheRuleMessage(string ev, string json, string type, string key)
    {
        // l holds 1|2|3 in the row's type, and s is a plain String used as a non-list second list.
        // Position 4 and RemoveRange 2+3 both run past three items, and Position 9 is past the end
        // for InsertAt.
        var r = ActivityFlow.Run(new[] { L("l", type, "1|2|3"), ActivityFlow.Var("s", "String", "x") },
            (ev, json.Replace("{", "{VariableName:'l',Output:'o',")));
        Assert.True(r.Failed);
        var ex = Assert.IsType<ListException>(r.Last().Exception);
        // The exception message equals the key translated with BasicPackageTranslator.
        Assert.Equal(Translator.Localization.Translate(key, "BasicPackageTranslator"), ex.Message);
    }
}
