using Xunit;

namespace BasicPackage.Tests;

public class InputDialogEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("InputDialogIde.InputDialogIde", "InputDialog", "{'OutputVariableType':'x','OutputVariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"{type}, InputDialogEventsIde"), eventName, values);

    // what the designer saves, the robot runs (the dialog stand-in reads the answer from stdin)
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        var stdin = Console.In;
        Console.SetIn(new StringReader("42\n"));
        try
        {
            var r = DesignerRoundTrip.Run("[]", (Type.GetType("InputDialogIde.InputDialogIde, InputDialogEventsIde"), "{'OutputVariableType':'Integer','OutputVariableName':'n'}"));
            Assert.False(r.Failed, r.Output);
            Assert.Equal(42, r.Var("n").Value);
        }
        finally { Console.SetIn(stdin); }
    }
}
