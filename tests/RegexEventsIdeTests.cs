/*
 * Checks the designer side of the regex activities. Their defaults load and save back. The builder
 * assistant composes an expression from elements: Accept writes it into the parameters and Cancel
 * leaves them unchanged. A saved Find loads its flags, and each element kind with each quantifier
 * renders its own piece. DesignerRoundTrip creates and loads the designer objects, and
 * AssistantHost renders the assistant modal around one and exposes its parameters through an
 * indexer. ActivityFlow runs a saved Match in the robot, so what the designer writes is checked at
 * run time too.
 */
using Bunit;
using Newtonsoft.Json.Linq;
using RegexEvents;
using RegexEventsIde.RegexBuilderAssistant;
using Xunit;

namespace BasicPackage.Tests;

public class RegexEventsIdeTests
{
    /// <summary>
    /// The optional notText argument is passed to CheckFilled with the type name and event name.
    /// GetGroup gives none, so it gets the empty default.
    /// </summary>
    [Theory]
    [InlineData("RegexEventsIde.RegexFindIde.RegexFindIde, RegexEventsIde", "RegexFind", "Patterns")]
    [InlineData("RegexEventsIde.RegexMatchIde.RegexMatchIde, RegexEventsIde", "RegexMatch", "Patterns")]
    [InlineData("RegexEventsIde.RegexReplaceIde.RegexReplaceIde, RegexEventsIde", "RegexReplace", "Patterns,Replace_Option")]
    [InlineData("RegexEventsIde.RegexGetGroupIde.RegexGetGroupIde, RegexEventsIde", "RegexGetGroup")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string notText = "") => DesignerRoundTrip.CheckFilled(type, eventName, notText);

    // each assistant builds the expression with the builder: digits one or more, then the text "a.b"; Accept writes it back,
    // and the saved activity matches in the robot
    [Theory]
    [InlineData("RegexEventsIde.RegexFindIde.RegexFindIde, RegexEventsIde")]
    [InlineData("RegexEventsIde.RegexMatchIde.RegexMatchIde, RegexEventsIde")]
    [InlineData("RegexEventsIde.RegexReplaceIde.RegexReplaceIde, RegexEventsIde")]
    public void AssistantBuildsThePatternAndAcceptWritesItBack(string type)
    {
        // The designer is created from its assembly-qualified type name and given default
        // parameters, so the assistant opens on a fresh activity.
        var ide = DesignerRoundTrip.New(type);
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide);
        // The first element becomes Digits with AtLeastOne, which renders as \d+.
        host.Modal.Find(".brk-regex-add").Click();
        host.Modal.Find(".brk-regex-pattern").Change("Regex_Digits");
        host.Modal.Find(".brk-regex-quantifier").Change("Regex_AtLeastOne");
        // The second element takes the text "a.b", which is escaped and wrapped as (?:a\.b), so
        // its dot matches only a literal dot.
        host.Modal.Find(".brk-regex-add").Click();
        host.Modal.FindAll(".brk-regex-body")[0].Change("a.b");
        // The start anchor puts ^ before all elements, giving ^ then \d+ then (?:a\.b).
        host.Modal.Find(".brk-regex-start").Change(true);
        Assert.Equal(@"^\d+(?:a\.b)", host.Modal.Find(".brk-regex-result").TextContent);
        host.Accept();

        Assert.Equal(@"^\d+(?:a\.b)", host["RegularExpression"]);
        // Both builder elements are stored in Patterns, not only the joined expression.
        Assert.Equal(2, ((List<RegexElement>)host["Patterns"]).Count);
        Assert.Equal((true, false), ((bool)host["StartOfString"], (bool)host["EndOfString"]));
        // Only the Match activity is run in the robot; Find and Replace stop after checking the
        // parameters.
        if (ide.InternalParameters.Name != "RegexMatch") return;
        var json = JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters);
        // Text is pointed at variable s, so "12a.b!" is tested: it starts with digits followed by
        // "a.b", so the anchored expression matches and the step succeeds.
        json["Text"] = "{s}";
        var r = ActivityFlow.Run([ActivityFlow.Var("s", "String", "12a.b!")], ("RegexMatch", json.ToString()));
        Assert.True(r.Last().Success, r.Output);
    }

    [Fact]
    public void CancelLeavesTheParameters()
    {
        // The saved Match has expression "x", EndOfString true and no elements.
        var ide = DesignerRoundTrip.Load(typeof(RegexEventsIde.RegexMatchIde.RegexMatchIde), "{RegularExpression:'x',Patterns:[],StartOfString:false,EndOfString:true,IgnoreCase:false}");
        using var host = new AssistantHost(ide);
        host.Modal.Find(".brk-regex-add").Click();
        host.Modal.Find(".brk-regex-ignorecase").Change(true);
        // Cancel comes after an element was added and ignore case was ticked, and every loaded
        // value must survive it.
        host.Cancel();
        Assert.Equal(("x", true, false), ((string)host["RegularExpression"], (bool)host["EndOfString"], (bool)host["IgnoreCase"]));
        Assert.Empty((List<RegexElement>)host["Patterns"]);
    }

    // a saved Find's anchors and case flag load, so Accept rebuilds the expression with them
    [Fact]
    public void FindLoadsItsFlags()
    {
        var ide = DesignerRoundTrip.Load(typeof(RegexEventsIde.RegexFindIde.RegexFindIde), "{StartOfString:true,EndOfString:true,IgnoreCase:true}");
        // The parameter name n is the assertion message, so a failure names the flag that did not
        // load as true.
        Assert.All(new[] { "StartOfString", "EndOfString", "IgnoreCase" }, n => Assert.True((bool)ide.EventParameters[n].ParameterData, n));
    }

    // the builder's elements: each pattern kind with each quantifier kind gives its piece of the expression
    [Theory]
    [InlineData("Regex_Text", "1+1", "Regex_Exactly", "3", null, @"(?:1\+1){3}")]
    [InlineData("Regex_AnyOf", "abc", "Regex_BetweenXY", "2", "4", "[abc]{2,4}")]
    [InlineData("Regex_NoneOf", "x", "Regex_ZeroOrOne", null, null, "[^x]?")]
    [InlineData("Regex_Alphanumeric", null, "Regex_Any", null, null, @"\w*")]
    [InlineData("Regex_Custom", "(a|b)", null, null, null, "(a|b)")]
    public void ElementsBuildTheExpression(string pattern, string body, string quantifier, string min, string max, string expected)
    {
        // The builder is rendered alone. OnPatternsChange replaces the local list, so elements
        // always holds the builder's latest list.
        using var ctx = new BunitContext();
        List<RegexElement> elements = [];
        var cut = ctx.Render<RegexBuilderAssistant>(p => p.Add(b => b.CompletePatterns, elements).Add(b => b.OnPatternsChange, l => elements = l));
        cut.Find(".brk-regex-add").Click();
        cut.Find(".brk-regex-pattern").Change(pattern);
        // Only the fields a case supplies are set; for example, AnyOf "abc" with BetweenXY 2 and 4
        // gives [abc]{2,4}, and Custom with no quantifier gives its text verbatim.
        if (body != null) cut.Find(".brk-regex-body").Change(body);
        if (quantifier != null) cut.Find(".brk-regex-quantifier").Change(quantifier);
        if (min != null) cut.Find(".brk-regex-min").Change(min);
        if (max != null) cut.Find(".brk-regex-max").Change(max);
        // The concatenated CompletePattern of the elements must equal the result the builder
        // displays.
        Assert.Equal(expected, string.Concat(elements.Select(e => e.CompletePattern)));
        Assert.Equal(expected, cut.Find(".brk-regex-result").TextContent);
    }
}
