/*
 * Runs the text events through ActivityFlow on a variable s. It checks the written output, the
 * exit each condition event takes, and the localized exception message for rejected input. The Run
 * helper injects Text:'s' and Output:'o' into every parameter set, so cases list only what
 * differs; the split and condition tests build their own variables and injections.
 */
using Exceptions.generic;
using Robot;
using Xunit;

namespace BasicPackage.Tests;

public class TextManipulationEventsTests
{
    /// <summary>
    /// A case that gives its own Text, such as Text:'missing', has it after the injected one.
    /// </summary>
    static FlowResult Run(string text, string ev, string json) =>
        ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", text) }, (ev, json.Replace("{", "{Text:'s',Output:'o',")));

    /// <summary>
    /// Positions count from 0: in "Hello World", "o" is at 4 and last at 7. Remove from 2 to end 4
    /// drops indices 2 and 3 ("ll"), giving "Heo World"; start 0 with length 6 leaves "World".
    /// Replace matches "world" against "World", and Strip drops every "l". Substring from 6 with no
    /// length runs to the end. By their results, Completo trims both sides, Inicio only the start
    /// and Final only the end.
    /// </summary>
    [Theory]
    [InlineData("Hello World", "IndexOf", "{Text2:'o'}", "4")]
    [InlineData("Hello World", "LastIndexOf", "{Text2:'o'}", "7")]
    [InlineData("Hello World", "Length", "{}", "11")]
    [InlineData("Hello World", "Remove", "{StartPosition:'0',Length:'6'}", "World")]
    [InlineData("Hello World", "Remove", "{StartPosition:'2',EndPosition:'4'}", "Heo World")]
    [InlineData("Canción Ágil", "RemoveAccentMarks", "{}", "Cancion Agil")]
    [InlineData("Hello World", "Replace", "{Text2:'world',ReplaceNewValue:'There'}", "Hello There")]
    [InlineData("Hello World", "Reverse", "{}", "dlroW olleH")]
    [InlineData("Hello World", "Strip", "{Text2:'l'}", "Heo Word")]
    [InlineData("Hello World", "Substring", "{Position:'6',SubstringLength:'3'}", "Wor")]
    [InlineData("Hello World", "Substring", "{Position:'6'}", "World")]
    [InlineData("Hello World", "ToLower", "{}", "hello world")]
    [InlineData("Hello World", "ToUpper", "{}", "HELLO WORLD")]
    [InlineData("  a b  ", "Trim", "{TrimType:'Completo'}", "a b")]
    [InlineData("  a b  ", "Trim", "{TrimType:'Inicio'}", "a b  ")]
    [InlineData("  a b  ", "Trim", "{TrimType:'Final'}", "  a b")]
    public void WritesTheOutputVariable(string text, string ev, string json, string expected)
    {
        var r = Run(text, ev, json);
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, r.Var("o").Value.ToString());
    }

    [Theory]
    [InlineData("{OutputList:'o'}", "a,b,c")]
    [InlineData("{Position:'1',OutputPosition:'o'}", "b")]
    [InlineData("{Position:'5',OutputPosition:'o'}", "c")]
    public void SplitGivesTheListOrOnePart(string json, string expected)
    {
        // Text is given as '{s}' here. Position counts parts from 0: 1 gives "b", and 5, past the
        // three parts, gives the last one, "c". OutputList writes the whole list.
        var r = ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", "a;b;c") },
            ("Split", json.Replace("{", "{Text:'{s}',Delimiter:';',")));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, ActivityFlow.Show(r.Var("o").Value));
    }

    [Theory]
    [InlineData("Contains", "{Text2:'lo w'}", true)]
    [InlineData("Contains", "{Text2:'xyz'}", false)]
    [InlineData("EndsWith", "{Text2:'WORLD'}", true)]
    [InlineData("EndsWith", "{Text2:'Hello'}", false)]
    [InlineData("Equals", "{Text2:'hello world'}", true)]
    [InlineData("Equals", "{Text2:'hello'}", false)]
    [InlineData("StartsWith", "{Text2:'hell'}", true)]
    [InlineData("StartsWith", "{Text2:'world'}", false)]
    [InlineData("IsNullOrEmpty", "{Text:'e'}", true)]
    [InlineData("IsNullOrEmpty", "{Text:'n'}", true)]
    [InlineData("IsNullOrEmpty", "{}", false)]
    public void ConditionTakesTheMatchingExit(string ev, string json, bool exit)
    {
        // Variables e (empty) and n (null) both count as empty. EndsWith "WORLD" and Equals "hello
        // world" pass, so those comparisons ignore case. A true result must report Success and
        // point to ActivityFlow.True; a false one must point to ActivityFlow.False.
        var r = ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", "Hello World"), ActivityFlow.Var("e", "String", ""), ActivityFlow.Var("n", "String", null) },
            (ev, json.Replace("{", "{Text:'s',")));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(exit, r.Last().Success);
        Assert.Equal(exit ? ActivityFlow.True : ActivityFlow.False, exit ? r.Last().NextActivityTrue : r.Last().NextActivityFalse);
    }

    [Theory]
    [InlineData("Remove", "{StartPosition:'5',EndPosition:'2'}", "TextManipulation_ExceptionInitialPositionGreaterThanFinal")]
    [InlineData("Remove", "{StartPosition:'20'}", "TextManipulation_ExceptionInitialPositionGreaterThanTextLength")]
    [InlineData("Remove", "{StartPosition:'1',EndPosition:'3',Length:'2'}", "TextManipulation_ExceptionLengthAndPosition")]
    [InlineData("Substring", "{Position:'20'}", "TextManipulation_ExceptionGeneric")]
    [InlineData("ToUpper", "{Text:'missing'}", "TextManipulation_ExceptionGeneric")]
    public void RejectsWithTheRuleMessage(string ev, string json, string key)
    {
        // "Hello" has length 5, so start 20 is past its end. Start, end and length together are
        // refused. Substring from 20 and a nonexistent Text variable both end in the generic
        // message.
        var r = Run("Hello", ev, json);
        Assert.True(r.Failed);
        var ex = Assert.IsType<TextManipulationException>(r.Last().Exception);
        Assert.Equal(Translator.Localization.Translate(key, "BasicPackageTranslator"), ex.Message);
    }
}
