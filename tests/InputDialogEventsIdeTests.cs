using Xunit;

namespace BasicPackage.Tests;

public class InputDialogEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("InputDialogIde.InputDialogIde", "InputDialog", "{'OutputVariableType':'x','OutputVariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"{type}, InputDialogEventsIde"), eventName, values);
}
