using Xunit;

namespace BasicPackage.Tests;

public class CmdEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("CmdIde", "Cmd", "{'Command':'x','ExecuteCmd':false,'WaitForExit':true,'SaveAsVariable':false,'SaveAs':'File','ExecuteIn':'PowerShell','ShowCmdExecution':true,'Path':'x','VariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"CmdEventsIde.{type}, CmdEventsIde"), eventName, values);

    // what the designer saves, the robot runs: the command's output lands in the variable
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        var r = DesignerRoundTrip.Run("[{'Name':'out','Type':'String','Value':''}]",
            (Type.GetType("CmdEventsIde.CmdIde, CmdEventsIde"), "{'Command':'echo hi','ExecuteIn':'Cmd','WaitForExit':true,'SaveAs':'Variable','VariableName':'out'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("hi", r.Var("out").Value.ToString().Trim());
    }
}
