/*
 * Tests the keyboard designer classes. Their default and filled parameters must round-trip through
 * load and save. Activities built from saved designers must run in the robot, and the keys
 * assistant opened in a bUnit modal must produce a working activity. Each robot run is checked
 * against the entries that MouseEngine.Log gains during that run.
 */
using Bunit;
using Engine.MouseKeyboard;
using KeyboardEventsIde.PulsationKeyIde;
using KeyboardEventsIde.WriteIde;
using Xunit;

namespace BasicPackage.Tests;

public class KeyboardEventsIdeTests
{
    /// <summary>
    /// Each row gives the designer type, the event name, the JSON expected from a fresh designer
    /// and a set of values that must save back unchanged.
    /// </summary>
    [Theory]
    [InlineData(typeof(PulsationKeyIde), "PulsationKey", """{"IdNextActivityTrue":null,"Keys":[],"PulsationType":"Pulsation"}""", """{"Keys":["CONTROL","VK_C"],"PulsationType":"Hold"}""")]
    [InlineData(typeof(WriteIde), "Write", """{"IdNextActivityTrue":null,"IdNextActivityFalse":null,"Text":null,"TimeBetweenKeys":null}""", """{"IdNextActivityFalse":null,"Text":"hi {name}","TimeBetweenKeys":"5"}""")]
    public void DefaultsLoadAndSaveBack(Type type, string eventName, string defaults, string values) => DesignerRoundTrip.Check(type, eventName, defaults, values);

    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        // With a $$ raw string, single braces stay literal JSON and {{...}} inserts
        // DesignerRoundTrip.Next, which chains the key press to the Write activity.
        var keys = DesignerRoundTrip.Load(typeof(PulsationKeyIde), $$"""{"Keys":["CONTROL","VK_C"],"PulsationType":"Pulsation","IdNextActivityTrue":"{{DesignerRoundTrip.Next}}"}""");
        var write = DesignerRoundTrip.Load(typeof(WriteIde), """{"Text":"hi {name}","TimeBetweenKeys":"0"}""");
        // The log is shared and only grows, so its count before the run marks where this test's
        // entries begin.
        int start = MouseEngine.Log.Count;
        var result = DesignerRoundTrip.Run("""[{"Name":"name","Type":"String","Value":"Ann"}]""", keys.GetBaseActivityFromParameters(), write.GetBaseActivityFromParameters());
        Assert.False(result.Failed, result.Output);
        // Pulsation presses the keys in the given order and releases them in reverse, and Write
        // expands {name} to "Ann".
        Assert.Equal(new[] { "KeyDown CONTROL", "KeyDown VK_C", "KeyUp VK_C", "KeyUp CONTROL", "Write hi Ann" }, MouseEngine.Log.Skip(start));
    }

    // the assistant opens in the modal: three keys picked from its list, one deleted, Accept; the saved activity presses the other two
    [Fact]
    public void KeysAssistantPicksTheKeysTheRobotPresses()
    {
        using var host = new AssistantHost(DesignerRoundTrip.Load(typeof(PulsationKeyIde), """{"Keys":[],"PulsationType":"Pulsation"}"""));
        // Each key is chosen in the select and then added with the container's button, so the list
        // holds CONTROL, SHIFT and VK_A.
        foreach (var key in new[] { "CONTROL", "SHIFT", "VK_A" })
        {
            host.Modal.Find(".lannezo-container select").Change(key);
            host.Modal.Find(".lannezo-container > button").Click();
        }
        // Clicking the span at index 1, the second key SHIFT, removes it, which leaves CONTROL and
        // VK_A.
        host.Modal.FindAll(".lannezo-change-pointer span")[1].Click();
        host.Accept();
        int start = MouseEngine.Log.Count;
        var result = DesignerRoundTrip.Run("[]", host.Ide.GetBaseActivityFromParameters());
        Assert.False(result.Failed, result.Output);
        Assert.Equal(new[] { "KeyDown CONTROL", "KeyDown VK_A", "KeyUp VK_A", "KeyUp CONTROL" }, MouseEngine.Log.Skip(start));
    }
}
