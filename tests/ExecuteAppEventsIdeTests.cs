/*
 * Pairs each application designer class, resolved by name from the ExecuteAppEventsIde assembly,
 * with its run-time event name and a JSON sample. It then runs one saved ExecuteApp activity
 * through DesignerRoundTrip.Run.
 */
using Xunit;

namespace BasicPackage.Tests;

public class ExecuteAppEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("BringAppToFrontIde.BringAppToFrontIde", "BringAppToFront", "{'VariableName':'x'}")]
    [InlineData("CloseAppIde.CloseAppIde", "CloseApp", "{'VariableProcessName':'x'}")]
    [InlineData("ExecuteAppIde.ExecuteAppIde", "ExecuteApp", "{'Path':'x','TimeOut':'x','OutputVariableName':'x'}")]
    [InlineData("MaximizeAppIde.MinimizeAppIde", "MaximizeApp", "{'VariableName':'x'}")]
    [InlineData("MinimizeAppIde.MinimizeAppIde", "MinimizeApp", "{'VariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"ExecuteAppEventsIde.{type}, ExecuteAppEventsIde"), eventName, values);

    // what the designer saves, the robot runs: the program starts
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        var dir = Directory.CreateTempSubdirectory("ide").FullName;
        var app = Path.Combine(dir, "app.sh");
        // The script creates a file named ran beside itself, so the test can see the program
        // started without reading its output.
        File.WriteAllText(app, "#!/bin/sh\ntouch \"$(dirname \"$0\")/ran\"\n");
        File.SetUnixFileMode(app, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        var r = DesignerRoundTrip.Run("[]", (Type.GetType("ExecuteAppEventsIde.ExecuteAppIde.ExecuteAppIde, ExecuteAppEventsIde"),
            new Newtonsoft.Json.Linq.JObject { ["Path"] = app, ["TimeOut"] = "2", ["OutputVariableName"] = "p" }.ToString()));
        Assert.False(r.Failed, r.Output);
        // The started program runs apart from the flow, so the check polls for up to 5000 ms
        // instead of testing once.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(dir, "ran")), 5000));
        Directory.Delete(dir, true);
    }
}
