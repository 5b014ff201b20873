using Xunit;

namespace BasicPackage.Tests;

public class CmdEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("CmdIde", "Cmd", "{'Command':'x','ExecuteCmd':false,'WaitForExit':true,'SaveAsVariable':false,'SaveAs':'File','ExecuteIn':'PowerShell','ShowCmdExecution':true,'Path':'x','VariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"CmdEventsIde.{type}, CmdEventsIde"), eventName, values);
}
