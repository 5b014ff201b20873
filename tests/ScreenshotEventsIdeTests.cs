using Xunit;

namespace BasicPackage.Tests;

public class ScreenshotEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("ScreenshotIde", "Screenshot", "{'Path':'x','imageName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"ScreenshotEventsIde.{type}, ScreenshotEventsIde"), eventName, values);

    // what the designer saves, the robot runs: the screen is saved as {n}.png in the folder
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        string folder = Path.Combine(Path.GetTempPath(), $"shots-{Guid.NewGuid():N}");
        var r = DesignerRoundTrip.Run("[{'Name':'n','Type':'String','Value':'shot'}]",
            (Type.GetType("ScreenshotEventsIde.ScreenshotIde, ScreenshotEventsIde"), $"{{'Path':'{folder}','imageName':'{{n}}'}}"));
        Assert.False(r.Failed, r.Output);
        Assert.True(File.Exists(Path.Combine(folder, "shot.png")));
    }
}
