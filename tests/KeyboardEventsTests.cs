/*
 * Runs a single keyboard activity in the robot and compares the MouseEngine.Log entries it adds
 * with the expected key actions.
 */
using Engine.MouseKeyboard;
using Robot;
using Xunit;

public class KeyboardEventsTests
{
    /// <summary>
    /// The flow holds one activity and the String variable name = "world". Only log entries added
    /// after the start count are returned.
    /// </summary>
    static (FlowResult, List<string>) Run(string eventName, string parameters)
    {
        int start = MouseEngine.Log.Count;
        var result = FlowRunner.Run($$"""
            { "Variables": [ {"Name":"name","Type":"String","Value":"world"} ],
              "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"{{eventName}}","SingleOutput":true,"Parameters": {{parameters}} } ] }
            """);
        return (result, MouseEngine.Log.Skip(start).ToList());
    }

    /// <summary>
    /// Pulsation presses in order and releases in reverse order. Hold only presses. Release lifts
    /// the keys in the given order.
    /// </summary>
    [Theory]
    [InlineData("Pulsation", "KeyDown CONTROL|KeyDown VK_C|KeyUp VK_C|KeyUp CONTROL")]
    [InlineData("Hold", "KeyDown CONTROL|KeyDown VK_C")]
    [InlineData("Release", "KeyUp CONTROL|KeyUp VK_C")]
    public void PulsationKeySendsTheKeysOfItsType(string type, string expected)
    {
        var (result, log) = Run("PulsationKey", $$"""{"Keys":["CONTROL","VK_C"],"PulsationType":"{{type}}"}""");
        Assert.False(result.Failed, result.Output);
        Assert.Equal(expected.Split('|'), log);
    }

    [Fact]
    public void WriteTypesTheTextWithItsVariables()
    {
        // {name} in the text is replaced by "world" and logged as a single Write entry.
        var (result, log) = Run("Write", """{"Text":"hello {name}","TimeBetweenKeys":"5"}""");
        Assert.False(result.Failed, result.Output);
        Assert.Equal(new[] { "Write hello world" }, log);
    }

    [Fact]
    public void UnknownKeyNameFailsBeforeAnyKeyIsSent()
    {
        // The unknown name fails the step with an ArgumentException as the inner exception, and
        // the empty log shows that CONTROL was not pressed either.
        var (result, log) = Run("PulsationKey", """{"Keys":["CONTROL","NOT_A_KEY"],"PulsationType":"Pulsation"}""");
        Assert.True(result.Failed);
        Assert.IsType<ArgumentException>(result.Steps[^1].Result.Exception.InnerException);
        Assert.Empty(log);
    }
}
