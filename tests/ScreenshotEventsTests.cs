/*
 * Runs the Screenshot activity through FlowRunner, with the folder and file name taken from
 * variables. One test checks that the saved PNG shows a picture put on the display by
 * ImagesEventsTests.Show. The other checks that a folder path that cannot be created makes the
 * step fail with ExecuteAppException.
 */
using System.Diagnostics;
using System.Drawing;
using Robot;
using Xunit;

public class ScreenshotEventsTests
{
    /// <summary>
    /// The $$$ raw string interpolates only {{{folder}}}; the single-brace {folder} and {n} stay in
    /// the JSON as variable references, so the file is screen.png.
    /// </summary>
    static FlowResult Run(string folder) => FlowRunner.Run($$$"""
        { "Variables": [ {"Name":"folder","Type":"String","Value":"{{{folder}}}"}, {"Name":"n","Type":"String","Value":"screen"} ],
          "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"Screenshot","Parameters":{"Path":"{folder}","imageName":"{n}"}} ] }
        """);

    // a picture shown on the X display (1280x1024 in tests/run) is in the PNG saved into a folder made for it
    [Fact]
    public void ScreenIsSavedAsPngInANewFolder()
    {
        // "new" sits under a fresh unique folder, so the step itself has to create it.
        string folder = Path.Combine(Path.GetTempPath(), $"shots-{Guid.NewGuid():N}", "new");
        var (display, image) = ImagesEventsTests.Show(6, 1000, 800);
        // The display process is killed in finally, even when an assertion fails.
        try
        {
            // This waits up to 20 seconds for the picture's window to be visible, then one more
            // second before the capture.
            Process.Start("timeout", "20 xdotool search --sync --onlyvisible --name images-6-").WaitForExit();
            Thread.Sleep(1000);
            var result = Run(folder);
            Assert.False(result.Failed, result.Output);
            using var shot = new Bitmap(Path.Combine(folder, "screen.png"));
            using var shown = new Bitmap(new MemoryStream(Convert.FromBase64String(image)));
            Assert.Equal(new Size(1280, 1024), shot.Size);
            // Point (35,25) of the picture is compared with (1035,825) of the shot, which is that
            // point offset by the 1000 and 800 given to Show.
            Assert.Equal(shown.GetPixel(35, 25).ToArgb(), shot.GetPixel(1035, 825).ToArgb());
        }
        finally { display.Kill(); }
    }

    [Fact]
    public void FolderThatCannotBeMadeFails()
    {
        // GetTempFileName creates a file, so "sub" under it cannot be made as a folder.
        string file = Path.GetTempFileName();
        var result = Run(Path.Combine(file, "sub"));
        Assert.True(result.Failed);
        Assert.IsType<Exceptions.generic.ExecuteAppException>(result.Steps[^1].Result.Exception);
    }
}
