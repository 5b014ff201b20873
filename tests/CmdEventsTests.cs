/*
 * Runs the Cmd activity through the robot under both ExecuteIn shells. The tests check output
 * saved to a variable or the clipboard, a script path resolved against the project directory
 * passed to FlowRunner.Run, the error output of a failing PowerShell command, output larger than a
 * pipe buffer, and quoted text with repeated spaces.
 */
using Robot;
using Xunit;

public class CmdEventsTests
{
    [Theory]
    [InlineData("Cmd")]
    [InlineData("PowerShell")]
    public void CommandOutputGoesIntoAVariableAndOntoTheClipboard(string shell)
    {
        var r = FlowRunner.Run(Flow.Chain(null,
            ("Cmd", new { ExecuteIn = shell, Command = "echo to variable", WaitForExit = true, SaveAs = "Variable", VariableName = "out" }),
            ("Cmd", new { ExecuteIn = shell, Command = "echo to clipboard", WaitForExit = true, SaveAs = "Clipboard" }),
            ("ClipboardToVariable", new { OutputVariableName = "clip" })));

        Assert.False(r.Failed);
        // TrimEnd drops the line ending that echo adds.
        Assert.Equal("to variable", ((string)r.Var("out").Value).TrimEnd());
        Assert.Equal("to clipboard", ((string)r.Var("clip").Value).TrimEnd());
    }

    [Theory]
    [InlineData("Cmd")]
    [InlineData("PowerShell")]
    public void ScriptPathIsRelativeToTheProject(string shell)
    {
        var project = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(project, "hello.cmd"), "echo from script\n");

        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("script", "String", "hello.cmd") },
            ("Cmd", new { ExecuteIn = shell, Path = "{script}", WaitForExit = true, SaveAs = "Variable", VariableName = "out" })), project);

        Assert.False(r.Failed);
        Assert.Equal("from script", ((string)r.Var("out").Value).TrimEnd());
    }

    [Fact]
    public void PowerShellGivesTheErrorOutputOfAFailedCommand()
    {
        var r = FlowRunner.Run(Flow.Chain(null,
            ("Cmd", new { ExecuteIn = "PowerShell", Command = "echo partial; echo broken >&2; exit 1", SaveAs = "Variable", VariableName = "out" })));

        // Exit code 1 must not fail the flow; the variable gets only the error line "broken", not
        // "partial".
        Assert.False(r.Failed);
        Assert.Equal("broken", r.Var("out").Value);
    }

    [Fact]
    public void CmdWaitingForExitReadsAnOutputLargerThanThePipe()
    {
        // Run on a task with a 60 s wait, so a blocked pipe fails the test instead of hanging it;
        // seq writes 588,895 bytes, far more than a 64 KiB pipe buffer.
        var run = Task.Run(() => FlowRunner.Run(Flow.Chain(null,
            ("Cmd", new { ExecuteIn = "Cmd", Command = "seq 1 100000", WaitForExit = true, SaveAs = "Variable", VariableName = "out" }))));

        Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "the command never ended");
        // Ending in "100000" shows the last line was read and nothing was cut off.
        Assert.EndsWith("100000", ((string)run.Result.Var("out").Value).TrimEnd());
    }

    [Fact]
    public void PowerShellCommandKeepsItsQuotedText()
    {
        var r = FlowRunner.Run(Flow.Chain(null,
            ("Cmd", new { ExecuteIn = "PowerShell", Command = "echo \"a  b\"", WaitForExit = true, SaveAs = "Variable", VariableName = "out" })));

        // Compared without trimming: both spaces between a and b must survive the quoting.
        Assert.Equal("a  b", r.Var("out").Value);
    }
}
