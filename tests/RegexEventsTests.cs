/*
 * Runs the Find, Match, Replace and GetGroup activities in the robot on the text "a1 b22 c333".
 * The tests check stored matches, true and false exits, the case flag and the replace options.
 * They also check that bad input fails with a RegexException whose message starts with the
 * localized rule text.
 */
using System.Text.RegularExpressions;
using Exceptions.generic;
using Robot;
using Xunit;

namespace BasicPackage.Tests;

public class RegexEventsTests
{
    /// <summary>
    /// Every flow gets s = "a1 b22 c333", in which \d+ finds three matches: 1, 22 and 333.
    /// </summary>
    static FlowResult Run(params (string Event, string Json)[] activities) =>
        ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", "a1 b22 c333") }, activities);

    [Fact]
    public void FindStoresTheMatchAndTheMatches()
    {
        // MatchNumber 2 selects "22", so counting starts at one. RegexOutputVariable stores the
        // whole MatchCollection of three matches.
        var r = Run(("RegexFind", @"{Text:'{s}',RegularExpression:'\\d+',MatchNumber:'2',OutputVariable:'m',RegexOutputVariable:'all'}"));
        Assert.False(r.Failed, r.Output);
        Assert.True(r.Last().Success);
        Assert.Equal("22", r.Var("m").Value);
        Assert.Equal(3, Assert.IsType<MatchCollection>(r.Var("all").Value).Count);
    }

    [Fact]
    public void FindWithoutMatchTakesTheFalseExit()
    {
        // "x" does not occur in the text, so the step does not fail; it takes the false exit
        // instead.
        var r = Run(("RegexFind", "{Text:'{s}',RegularExpression:'x',OutputVariable:'m'}"));
        Assert.False(r.Failed, r.Output);
        Assert.False(r.Last().Success);
        Assert.Equal(ActivityFlow.False, r.Last().NextActivityFalse);
    }

    [Fact]
    public void GetGroupReadsAGroupOfAStoredMatch()
    {
        // (\w)(\d+) matches a1, b22 and c333, so group 1 of match 3 is "c".
        var r = Run(("RegexFind", @"{Text:'{s}',RegularExpression:'(\\w)(\\d+)',RegexOutputVariable:'all'}"),
            ("RegexGetGroup", "{RegexInputVariable:'all',MatchNumber:'3',Group:'1',OutputVariable:'g'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("c", r.Var("g").Value);
    }

    [Fact]
    public void GetGroupOnePastTheLastGroupIsRejected()
    {
        // The pattern has groups 0 to 2, so group 3 is one past the last and the step fails with
        // the group-number message.
        var r = Run(("RegexFind", @"{Text:'{s}',RegularExpression:'(\\w)(\\d+)',RegexOutputVariable:'all'}"),
            ("RegexGetGroup", "{RegexInputVariable:'all',Group:'3',OutputVariable:'g'}"));
        Assert.True(r.Failed);
        Assert.StartsWith(Translator.Localization.Translate("Regex_ExceptionGroupNumber", "BasicPackageTranslator"), r.Last().Exception.Message);
    }

    [Fact]
    public void IgnoreCaseIsHonoured()
    {
        // Each pattern differs from the text only in letter case, so each result depends on
        // IgnoreCase; Replace turns "b22" into "#".
        Assert.True(Run(("RegexMatch", "{Text:'{s}',RegularExpression:'B22',IgnoreCase:true}")).Last().Success);
        Assert.Equal("a1", Run(("RegexFind", "{Text:'{s}',RegularExpression:'A1',IgnoreCase:true,OutputVariable:'m'}")).Var("m").Value);
        Assert.Equal("a1 # c333", Run(("RegexReplace", "{Text:'{s}',RegularExpression:'B22',Replacement:'#',IgnoreCase:true,OutputVariable:'o'}")).Var("o").Value);
    }

    [Theory]
    [InlineData(@"b\\d+", true)]
    [InlineData(@"^\\d", false)]
    public void MatchTakesTheMatchingExit(string pattern, bool exit)
    {
        var r = Run(("RegexMatch", $"{{Text:'{{s}}',RegularExpression:'{pattern}'}}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(exit, r.Last().Success);
    }

    [Theory]
    [InlineData("REPLACE_ALL", "a<1> b<22> c<333>")]
    [InlineData("REPLACE_FIRST", "a<1> b22 c333")]
    [InlineData("REPLACE_LAST", "a1 b22 c<333>")]
    public void ReplaceChangesTheChosenMatches(string option, string expected)
    {
        // The replacement comes from variable h = "<$1>", so each chosen match is wrapped around
        // its captured digits: ALL wraps three, FIRST only 1, LAST only 333.
        var r = ActivityFlow.Run(new[] { ActivityFlow.Var("s", "String", "a1 b22 c333"), ActivityFlow.Var("h", "String", "<$1>") },
            ("RegexReplace", $@"{{Text:'{{s}}',RegularExpression:'(\\d+)',Replacement:'{{h}}',Replace_Option:'{option}',OutputVariable:'o'}}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(expected, r.Var("o").Value);
    }

    /// <summary>
    /// An unbalanced "(" or "[" gives the generic message. "b" occurs only once, so match 5 is
    /// rejected, and (\d+) has no group 2.
    /// </summary>
    [Theory]
    [InlineData("RegexFind", "{Text:'{s}',RegularExpression:'(',OutputVariable:'m'}", "Regex_ExceptionGeneric")]
    [InlineData("RegexMatch", "{Text:'{s}',RegularExpression:'['}", "Regex_ExceptionGeneric")]
    [InlineData("RegexReplace", "{Text:'{s}',RegularExpression:'(',OutputVariable:'o'}", "Regex_ExceptionGeneric")]
    [InlineData("RegexFind", "{Text:'{s}',RegularExpression:'b',MatchNumber:'5',OutputVariable:'m'}", "Regex_ExceptionMatchNumber")]
    [InlineData("RegexFind", @"{Text:'{s}',RegularExpression:'(\\d+)',Group:'2',OutputVariable:'m'}", "Regex_ExceptionGroupNumber")]
    public void RejectsWithTheRuleMessage(string ev, string json, string key)
    {
        var r = Run((ev, json));
        Assert.True(r.Failed);
        // IsType requires exactly RegexException, not a derived type.
        var ex = Assert.IsType<RegexException>(r.Last().Exception);
        Assert.StartsWith(Translator.Localization.Translate(key, "BasicPackageTranslator"), ex.Message);
    }
}
