/*
 * Tests the mouse designer classes. Their parameters must round-trip through load and save, and
 * activities built from saved designers must run in the robot, with MouseEngine.Log checked for
 * the moves, clicks and wheel turns they cause. A further test shows that picking a position on
 * screen depends on WinForms.
 */
using Engine.MouseKeyboard;
using MouseEventsIde.MouseIde;
using MouseEventsIde.MouseWheelIde;
using Xunit;

namespace BasicPackage.Tests;

public class MouseEventsIdeTests
{
    /// <summary>
    /// Each row gives the designer type, the event name, the expected default JSON and filled
    /// values that must save back unchanged.
    /// </summary>
    [Theory]
    [InlineData(typeof(MouseIde), "Mouse",
        """{"PositionX":"0","PositionY":"0","IdNextActivityTrue":null,"Move":false,"AbsolutePosition":false,"Delay":0,"Click":false,"ButtonPress":false,"ButtonRelease":false,"Button":"LEFT_BUTTON","ClickCount":"1","Interval":null}""",
        """{"PositionX":"12","PositionY":"-3","Move":true,"AbsolutePosition":true,"Delay":5,"Click":true,"ButtonPress":false,"ButtonRelease":true,"Button":"RIGHT_BUTTON","ClickCount":"{n}","Interval":"10"}""")]
    [InlineData(typeof(MouseWheelIde), "MouseWheel", """{"IdNextActivityTrue":null,"UpDown":"Up","ScrollTimes":"0","Interval":null}""", """{"UpDown":"Down","ScrollTimes":"3","Interval":"5"}""")]
    public void DefaultsLoadAndSaveBack(Type type, string eventName, string defaults, string values) => DesignerRoundTrip.Check(type, eventName, defaults, values);

    // the position typed as "X;Y" is saved as PositionX/PositionY, which the robot moves to
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        // Position is not part of the loaded JSON and is set afterwards from the text "120;45".
        var mouse = DesignerRoundTrip.Load(typeof(MouseIde), $$"""{"Move":true,"AbsolutePosition":true,"Click":true,"Button":"RIGHT_BUTTON","ClickCount":"2","IdNextActivityTrue":"{{DesignerRoundTrip.Next}}"}""");
        mouse.EventParameters["Position"].UpdateValue("120;45");
        var wheel = DesignerRoundTrip.Load(typeof(MouseWheelIde), """{"UpDown":"Down","ScrollTimes":"2"}""");
        int start = MouseEngine.Log.Count;
        var result = DesignerRoundTrip.Run("[]", mouse.GetBaseActivityFromParameters(), wheel.GetBaseActivityFromParameters());
        Assert.False(result.Failed, result.Output);
        // ClickCount "2" produces two right clicks at 120,45, and Down with ScrollTimes 2 produces
        // two wheel steps of -1.
        Assert.Equal(new[] { "Move 120,45", "Click RIGHT 120,45", "Click RIGHT 120,45", "Wheel -1", "Wheel -1" }, MouseEngine.Log.Skip(start));
    }

    // picking the position first hides the designer's own window (Application.OpenForms[0]; the studio stand-in is no WinForms program),
    // then shows SelectCoordinatesForm (run under Mono in SelectCoordinatesTests)
    [Fact]
    public void PickingThePositionNeedsWinForms()
    {
        // This registers the Mono WinForms support before the position picker is called.
        Robot.MonoWinForms.Register();
        var mouse = DesignerRoundTrip.Load(typeof(MouseIde), "{}");
        Assert.Throws<ArgumentOutOfRangeException>(() => mouse.EventParameters["Position"].Function("0;0"));
    }
}
