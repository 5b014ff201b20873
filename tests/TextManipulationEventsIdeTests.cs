/*
 * Checks the text designer classes. Each one's defaults use the parameter names the robot reads
 * and survive a load-and-save via DesignerRoundTrip.Check. A ToUpper activity saved by its
 * designer must also run in the robot. Classes are looked up by assembly-qualified name in the
 * TextManipulationEventsIde assembly.
 */
using Xunit;

namespace BasicPackage.Tests;

public class TextManipulationEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("ContainsIde.ContainsIde", "Contains", "{'Text':'x','Text2':'x'}")]
    [InlineData("EndsWithIde.EndsWithIde", "EndsWith", "{'Text':'x','Text2':'x'}")]
    [InlineData("EqualsIde.EqualsIde", "Equals", "{'Text':'x','Text2':'x'}")]
    [InlineData("IndexOfIde.IndexOfIde", "IndexOf", "{'Text':'x','Text2':'x','Output':'x'}")]
    [InlineData("IsNullOrEmptyIde.IsNullOrEmptyIde", "IsNullOrEmpty", "{'Text':'x'}")]
    [InlineData("LastIndexOfIde.LastIndexOfIde", "LastIndexOf", "{'Text':'x','Text2':'x','Output':'x'}")]
    [InlineData("LengthIde.LengthIde", "Length", "{'Text':'x','Output':'x'}")]
    [InlineData("RemoveAccentMarksIde.RemoveAccentMarksIde", "RemoveAccentMarks", "{'Text':'x','Output':'x'}")]
    [InlineData("RemoveIde.RemoveIde", "Remove", "{'Text':'x','StartPosition':'x','EndPosition':'x','Length':'x','Output':'x'}")]
    [InlineData("ReplaceIde.ReplaceIde", "Replace", "{'Text':'x','Text2':'x','ReplaceNewValue':'x','Output':'x'}")]
    [InlineData("ReverseIde.ReverseIde", "Reverse", "{'Text':'x','Output':'x'}")]
    [InlineData("SplitIde.SplitIde", "Split", "{'Text':'x','Delimiter':'x','Position':'x','OutputList':'x','OutputPosition':'x'}")]
    [InlineData("StartsWithIde.StartsWithIde", "StartsWith", "{'Text':'x','Text2':'x'}")]
    [InlineData("StripIde.StripIde", "Strip", "{'Text':'x','Text2':'x','Output':'x'}")]
    [InlineData("SubstringIde.SubstringIde", "Substring", "{'Text':'x','Position':'x','SubstringLength':'x','Output':'x'}")]
    [InlineData("ToLowerIde.ToLowerIde", "ToLower", "{'Text':'x','Output':'x'}")]
    [InlineData("ToUpperIde.ToUpperIde", "ToUpper", "{'Text':'x','Output':'x'}")]
    [InlineData("TrimIde.TrimIde", "Trim", "{'Text':'x','TrimType':'x','Output':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"TextManipulationEventsIde.{type}, TextManipulationEventsIde"), eventName, values);

    // what the designer saves, the robot runs
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        // Variables come as a JSON array. The designer parameters read Text from s and write
        // Output to up, so "abc" comes back as "ABC".
        var r = DesignerRoundTrip.Run("[{'Name':'s','Type':'String','Value':'abc'}]",
            (Type.GetType("TextManipulationEventsIde.ToUpperIde.ToUpperIde, TextManipulationEventsIde"), "{'Text':'s','Output':'up'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("ABC", r.Var("up").Value);
    }
}
