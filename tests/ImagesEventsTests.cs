/*
 * Drives the Images activity against real windows. Show draws a seeded picture and opens it on the
 * X screen with ImageMagick's display. Capture and Activity write the saved image and the
 * activities as flow JSON, and FlowRunner runs them. Each test records MouseEngine.Log.Count
 * before the run so that it compares only its own flow's mouse actions. Each test kills its
 * display processes in finally so no window lingers into the next test.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using Engine.MouseKeyboard;
using Robot;
using Xunit;

public class ImagesEventsTests
{
    /// <summary>
    /// Ids of the two saved images, which the activities refer to through ImageIds.
    /// </summary>
    const string A = "00000000-0000-0000-0000-0000000000a1", B = "00000000-0000-0000-0000-0000000000b1";

    // A 40x30 picture of random colour blocks (so it matches in one place only), shown at (x, y) on the X screen by ImageMagick's display.
    internal static (Process, string) Show(int seed, int x, int y, bool show = true)
    {
        // A fresh Guid in the name keeps two calls with the same seed from writing to the same
        // file.
        string path = Path.Combine(Path.GetTempPath(), $"images-{seed}-{Guid.NewGuid():N}.png");
        var random = new Random(seed);
        using (var bitmap = new Bitmap(40, 30))
        {
            // Draws a 4 by 3 grid of 10-pixel blocks, with twelve colours drawn from the seeded
            // Random.
            using (var graphics = Graphics.FromImage(bitmap))
                for (int i = 0; i < 40; i += 10)
                    for (int j = 0; j < 30; j += 10)
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))), i, j, 10, 10);
            bitmap.Save(path, ImageFormat.Png);
        }
        // With show false no window opens and the process is null; only the image data is
        // returned.
        var process = show ? Process.Start("display", $"-borderwidth 0 -geometry +{x}+{y} {path}") : null;
        return (process, Convert.ToBase64String(File.ReadAllBytes(path)));
    }

    /// <summary>
    /// Width and Height match the 40x30 bitmap that Show draws.
    /// </summary>
    static string Capture(string id, string base64, int x, int y) =>
        $$"""{"Id":"{{id}}","PositionX":{{x}},"PositionY":{{y}},"Width":40,"Height":30,"ImageBase64":"{{base64}}","Threshold":0.9,"AreaTop":20,"AreaLeft":20,"AreaBottom":20,"AreaRight":20}""";

    /// <summary>
    /// Splices the given parameter text and both next ids into one Images activity. Next turns the
    /// activity number and the exits into ids ending in that digit, or into JSON null.
    /// </summary>
    static string Activity(int n, string parameters, int? nextTrue, int? nextFalse = null) =>
        $"{{\"Id\":{Next(n)},\"EventName\":\"Images\",\"Parameters\":{{{parameters},\"IdNextActivityTrue\":{Next(nextTrue)},\"IdNextActivityFalse\":{Next(nextFalse)}}}}}";

    static string Next(int? n) => n == null ? "null" : $"\"00000000-0000-0000-0000-00000000000{n}\"";

    [Fact]
    public void FoundImageIsMovedToClickedPressedReleasedAndStaysPresent()
    {
        var (display, image) = Show(1, 200, 150);
        try
        {
            string find = Activity(1, $$""" "ImageIds":["{{A}}"],"TimeOut":"10000","MoveToImage":true,"Click":true,"ClickCount":"2","MousePress":true,"MouseRelease":true,"Button":"RIGHT" """, 2);
            string stays = Activity(2, $$""" "ImageIds":["{{A}}"],"TimeOut":"300","CheckImageNotFound":true """, null, 3);
            int start = MouseEngine.Log.Count;
            var result = FlowRunner.Run($$"""{ "Images": [ {{Capture(A, image, 200, 150)}} ], "Activities": [ {{find}}, {{stays}} ] }""");
            Assert.False(result.Failed, result.Output);
            // The picture at (200, 150) is 40x30, so its centre is (220, 165). The expected
            // sequence is a move there, two clicks for ClickCount 2, then press and release, all
            // with the right button.
            Assert.Equal(new[] { "Move 220,165", "Click RIGHT 220,165", "Click RIGHT 220,165", "Press RIGHT 220,165", "Release RIGHT 220,165" }, MouseEngine.Log.Skip(start));
            Assert.True(result.Steps[0].Result.Success);
            // The image is still on screen, so the not-found check fails and the flow takes the
            // false exit to activity 3.
            Assert.False(result.Steps[1].Result.Success);
            Assert.Equal(Guid.Parse("00000000-0000-0000-0000-000000000003"), result.Steps[1].Result.NextActivity);
        }
        finally { display.Kill(); }
    }

    [Fact]
    public void ImageWithAnchorSavedRelativeToItIsFound()
    {
        var (display, image) = Show(4, 300, 200);
        var (anchorDisplay, anchor) = Show(5, 360, 200);
        try
        {
            string find = Activity(1, $$""" "ImageIds":["{{A}}"],"TimeOut":"10000","MoveToImage":true """, null, 2);
            // The anchor window sits 60 pixels right of the image at the same height, which
            // AnchorPositionX 60 and AnchorPositionY 0 record. [..^1] drops the closing brace so
            // the anchor fields can be appended.
            string saved = Capture(A, image, 300, 200)[..^1] + $$""","Anchor":true,"AnchorPositionX":60,"AnchorPositionY":0,"AnchorWidth":40,"AnchorHeight":30,"AnchorBase64":"{{anchor}}"}""";
            int start = MouseEngine.Log.Count;
            var result = FlowRunner.Run($$"""{ "Images": [ {{saved}} ], "Activities": [ {{find}} ] }""");
            Assert.True(result.Steps[0].Result.Success, result.Output);
            // The image at (300, 200) is 40x30, so the mouse moves to its centre (320, 215).
            Assert.Equal(new[] { "Move 320,215" }, MouseEngine.Log.Skip(start));
        }
        finally { display.Kill(); anchorDisplay.Kill(); }
    }

    [Fact]
    public void ImageNeverFoundTakesTheFalseExitAndCountsAsGoneForCheckImageNotFound()
    {
        var (display, shown) = Show(2, 600, 400);
        // B is saved but never shown, so it can never be found on screen.
        var (_, absent) = Show(3, 0, 0, show: false);
        try
        {
            string waitShown = Activity(1, $$""" "ImageIds":["{{A}}"],"TimeOut":"10000" """, 2);
            string gone = Activity(2, $$""" "ImageIds":["{{B}}"],"TimeOut":"300","CheckImageNotFound":true """, 3);
            string find = Activity(3, $$""" "ImageIds":["{{B}}"],"TimeOut":"300","MoveToImage":true,"Click":true,"ClickCount":"1" """, null, 4);
            int start = MouseEngine.Log.Count;
            var result = FlowRunner.Run($$"""{ "Images": [ {{Capture(A, shown, 600, 400)}}, {{Capture(B, absent, 600, 400)}} ], "Activities": [ {{waitShown}}, {{gone}}, {{find}} ] }""");
            Assert.False(result.Failed, result.Output);
            // A is found and B counts as gone. The search for B then times out after 300 ms into
            // the false exit to activity 4, with no mouse action at all.
            Assert.Equal(new[] { true, true, false }, result.Steps.Select(s => s.Result.Success));
            Assert.Equal(Guid.Parse("00000000-0000-0000-0000-000000000004"), result.Steps[2].Result.NextActivity);
            Assert.Empty(MouseEngine.Log.Skip(start));
        }
        finally { display.Kill(); }
    }

    [Fact]
    public void ImageThatCannotBeDecodedFailsAtOnceWithItsError()
    {
        string find = Activity(1, $$""" "ImageIds":["{{A}}"],"TimeOut":"10000" """, null);
        var result = FlowRunner.Run($$"""{ "Images": [ {{Capture(A, "AAAA", 0, 0)}} ], "Activities": [ {{find}} ] }""");
        Assert.True(result.Failed);
        // The failure must come from decoding the image, not from a search that ran out and logged
        // the not-found message.
        Assert.DoesNotContain(Translator.Localization.Translate("LogImages_ImageNotFound", "BasicPackageTranslator"), result.Output);
    }
}
