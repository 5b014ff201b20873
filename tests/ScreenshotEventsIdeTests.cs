using Xunit;

namespace BasicPackage.Tests;

public class ScreenshotEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("ScreenshotIde", "Screenshot", "{'Path':'x','imageName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"ScreenshotEventsIde.{type}, ScreenshotEventsIde"), eventName, values);
}
