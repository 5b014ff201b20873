using Robot;
using Xunit;

public class ScreenshotEventsTests
{
    [Fact]
    public void ScreenshotCreatesTheFolderThenFailsOnTheWindowsScreenSize()
    {
        string folder = Path.Combine(Path.GetTempPath(), $"shots-{Guid.NewGuid():N}");
        var result = FlowRunner.Run($$$"""
            { "Variables": [ {"Name":"folder","Type":"String","Value":"{{{folder}}}"} ],
              "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"Screenshot","Parameters":{"Path":"{folder}","imageName":"screen"}} ] }
            """);
        Assert.True(result.Failed);
        Assert.True(Directory.Exists(folder));
        Assert.IsType<Exceptions.generic.ExecuteAppException>(result.Steps[^1].Result.Exception);
        Assert.IsType<DllNotFoundException>(result.Steps[^1].Result.Exception.InnerException);
    }
}
