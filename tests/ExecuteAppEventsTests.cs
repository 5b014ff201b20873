using System.Text.Json;
using Robot;
using Xunit;

// Run-time jobs of 016_ExecuteAppEvents, each run as a one-activity flow through the robot's runner.
public class ExecuteAppEventsTests : IDisposable
{
    readonly string D = Directory.CreateTempSubdirectory("app").FullName;
    public void Dispose() => Directory.Delete(D, true);

    FlowResult Run(string eventName, object parameters, string variables = "[]") =>
        FlowRunner.Run($$"""
        { "ProjectPath": {{JsonSerializer.Serialize(D)}}, "Variables": {{variables}},
          "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"{{eventName}}","Name":"n","Caption":"c","SingleOutput":false,
                           "Parameters": {{JsonSerializer.Serialize(parameters)}} } ] }
        """);

    // The program (a path relative to ProjectPath) is started. Linux gives a process no main window handle,
    // so the wait for its window ends at once and the activity takes its False exit without storing the Process.
    [Fact]
    public void ExecuteApp_StartsProgramRelativeToProjectPath()
    {
        File.WriteAllText(Path.Combine(D, "app.sh"), "#!/bin/sh\ntouch \"$(dirname \"$0\")/ran\"\n");
        File.SetUnixFileMode(Path.Combine(D, "app.sh"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        var r = Run("ExecuteApp", new { Path = "app.sh", TimeOut = "2", OutputVariableName = "app" });
        Assert.False(r.Failed, r.Output);
        Assert.False(r.Steps[^1].Result.Success);
        Assert.Null(r.Var("app"));
        Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(D, "ran")), 5000));
    }

    [Fact]
    public void ExecuteApp_MissingProgramFails()
    {
        var r = Run("ExecuteApp", new { Path = "/nonexistent/app", TimeOut = "1", OutputVariableName = "app" });
        Assert.True(r.Failed);
        Assert.IsType<Exceptions.generic.ExecuteAppException>(r.Steps[^1].Result.Exception);
    }

    [Fact]
    public void CloseApp_WithoutApplicationVariableFailsWithClosingMessage()
    {
        var r = Run("CloseApp", new { VariableProcessName = "app" });
        Assert.True(r.Failed);
        Assert.Equal(Translator.Localization.Translate("ExecuteApp_ExceptionClosingApp", "BasicPackageTranslator"), r.Steps[^1].Result.Exception.Message);
    }

    // These act on a Windows window handle; a variable holding no Process with a window ends in WindowNotFound.
    [Theory]
    [InlineData("BringAppToFront")]
    [InlineData("MaximizeApp")]
    [InlineData("MinimizeApp")]
    public void WindowActivities_WithoutWindowFailWithWindowNotFound(string eventName)
    {
        var r = Run(eventName, new { VariableName = "app" }, """[{"Name":"app","Type":"String","Value":"no process"}]""");
        Assert.True(r.Failed);
        Assert.Equal(Translator.Localization.Translate("ExecuteApp_ExceptionWindowNotFound"), r.Steps[^1].Result.Exception.Message);
    }
}
