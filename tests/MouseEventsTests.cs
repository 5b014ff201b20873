/*
 * Runs Mouse and MouseWheel activities in the robot and compares the MouseEngine.Log entries each
 * run adds. It also checks that negative counts fail before any action is logged.
 */
using Engine.MouseKeyboard;
using Robot;
using Xunit;

public class MouseEventsTests
{
    /// <summary>
    /// Every flow declares the Integer variable clicks = 2. Only the log entries added after the
    /// start count are returned.
    /// </summary>
    static (FlowResult, List<string>) Run(string activities)
    {
        int start = MouseEngine.Log.Count;
        var result = FlowRunner.Run($$"""
            { "Variables": [ {"Name":"clicks","Type":"Integer","Value":2} ], "Activities": [ {{activities}} ] }
            """);
        return (result, MouseEngine.Log.Skip(start).ToList());
    }

    [Fact]
    public void MouseMovesAbsoluteThenRelativeAndClicksPressesReleases()
    {
        // The first activity moves to 300,200 and right-clicks {clicks} = 2 times. The second
        // moves relative by 10,-5 to 310,195, then presses and releases the CENTRAL_BUTTON, which
        // the log records as MIDDLE.
        var (result, log) = Run("""
            {"Id":"00000000-0000-0000-0000-000000000001","EventName":"Mouse","SingleOutput":true,"Parameters":
              {"Move":true,"AbsolutePosition":true,"PositionX":"300","PositionY":"200","Click":true,"Button":"RIGHT_BUTTON","ClickCount":"{clicks}","Interval":"10",
               "IdNextActivityTrue":"00000000-0000-0000-0000-000000000002"}},
            {"Id":"00000000-0000-0000-0000-000000000002","EventName":"Mouse","SingleOutput":true,"Parameters":
              {"Move":true,"AbsolutePosition":false,"PositionX":"10","PositionY":"-5","ButtonPress":true,"ButtonRelease":true,"Button":"CENTRAL_BUTTON"}}
            """);
        Assert.False(result.Failed, result.Output);
        Assert.Equal(new[] { "Move 300,200", "Click RIGHT 300,200", "Click RIGHT 300,200", "Move 310,195", "Press MIDDLE 310,195", "Release MIDDLE 310,195" }, log);
    }

    [Fact]
    public void MouseWheelTurnsScrollTimesInItsDirection()
    {
        // Down turns the wheel by -1, three times for ScrollTimes 3.
        var (result, log) = Run("""
            {"Id":"00000000-0000-0000-0000-000000000001","EventName":"MouseWheel","SingleOutput":true,"Parameters":{"UpDown":"Down","ScrollTimes":"3","Interval":"5"}}
            """);
        Assert.False(result.Failed, result.Output);
        Assert.Equal(new[] { "Wheel -1", "Wheel -1", "Wheel -1" }, log);
    }

    [Theory]
    [InlineData("Mouse", """{"Click":true,"ClickCount":"-1"}""", "Mouse_ExceptionClickCount")]
    [InlineData("MouseWheel", """{"UpDown":"Up","ScrollTimes":"-2"}""", "Mouse_ExceptionScrollTimes")]
    public void NegativeCountsFailWithTheirMessage(string eventName, string parameters, string key)
    {
        // The activity is built without SingleOutput. A ClickCount of -1 or ScrollTimes of -2
        // fails with the translated message, and the empty log shows that nothing moved or
        // clicked.
        var (result, log) = Run($$"""{"Id":"00000000-0000-0000-0000-000000000001","EventName":"{{eventName}}","Parameters":{{parameters}}}""");
        Assert.True(result.Failed);
        Assert.Equal(Translator.Localization.Translate(key, "BasicPackageTranslator"), result.Steps[^1].Result.Exception.Message);
        Assert.Empty(log);
    }
}
