/*
 * Runs the Ocr activity in the robot on a generated PNG, a PDF built with PdfPig, a file that is
 * not an image and a rectangle of the live X display. Each run stores the read text in the
 * variable "text" and on the clipboard, and the tests compare it after trimming.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using Engine.Clipboard;
using Robot;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

public class OcrEventsTests
{
    /// <summary>
    /// With a $$$ raw string, {{{...}}} interpolates while single and double braces stay literal
    /// JSON. The step always writes to "text" and to the clipboard, with English as the default
    /// language.
    /// </summary>
    static FlowResult Run(string screenData, string language = "English") => FlowRunner.Run($$$"""
        { "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"Ocr","Parameters":
            {"ScreenData":{{{screenData}}},"VariableName":"text","SaveToClipboard":true,"Language":"{{{language}}}"}} ] }
        """);

    /// <summary>
    /// The path is placed into the JSON unescaped.
    /// </summary>
    static string FromFile(string path) => $$"""{"ReadFromPath":true,"FilePath":"{{path}}"}""";

    /// <summary>
    /// A new GUID gives every generated file a unique name in the temp folder.
    /// </summary>
    static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), $"ocr-{Guid.NewGuid():N}{extension}");

    // a 420x90 PNG of the text in black on white
    public static string TextPng(string text)
    {
        string path = TempFile(".png");
        using (var bitmap = new Bitmap(420, 90))
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // 32-point sans serif text drawn at 10,15 fits inside the 420x90 image.
                graphics.DrawString(text, new Font(FontFamily.GenericSansSerif, 32), Brushes.Black, 10, 15);
            }
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    [Theory]
    [InlineData("English")]
    [InlineData("Español")]
    public void TextOfAPngGoesToTheVariableAndTheClipboard(string language)
    {
        // The same English text is expected whichever language setting is used.
        var result = Run(FromFile(TextPng("Hello OCR 42")), language);
        Assert.False(result.Failed, result.Output);
        Assert.Equal("Hello OCR 42", ((string)result.Var("text").Value).Trim());
        // The clipboard must hold exactly the variable's value, without trimming.
        Assert.Equal(result.Var("text").Value, ClipboardEngine.ClipboardGetText());
    }

    [Fact]
    public void TextOfAPdfIsReadThroughDocumentCore()
    {
        string path = TempFile(".pdf");
        var builder = new PdfDocumentBuilder();
        // This adds one 595x842-point page with 12-point Helvetica text at 50,700.
        builder.AddPage(595, 842).AddText("Invoice number 42", 12, new PdfPoint(50, 700), builder.AddStandard14Font(Standard14Font.Helvetica));
        File.WriteAllBytes(path, builder.Build());
        var result = Run(FromFile(path));
        Assert.False(result.Failed, result.Output);
        Assert.Equal("Invoice number 42", ((string)result.Var("text").Value).Trim());
    }

    [Fact]
    public void UnreadableImageFileFails()
    {
        string path = TempFile(".png");
        // The file has a .png name but holds plain text, so reading it fails with an OcrException.
        File.WriteAllText(path, "not an image");
        var result = Run(FromFile(path));
        Assert.True(result.Failed);
        Assert.IsType<Exceptions.generic.OcrException>(result.Steps[^1].Result.Exception);
    }

    // a picture of text shown at the top left of the X display (ImageMagick's display): the rectangle over it is read
    [Fact]
    public void ScreenRectangleIsRead()
    {
        string path = TextPng("Screen text 77");
        // ImageMagick's display shows the image at the display's top-left corner.
        using var shown = Process.Start("display", $"-geometry +0+0 {path}");
        try
        {
            // The wait lasts until a visible window titled with the file name exists, for at most
            // 20 seconds.
            Process.Start("timeout", $"20 xdotool search --sync --onlyvisible --name {Path.GetFileName(path)}").WaitForExit();
            // The extra second gives the image time to be drawn before the screen is read.
            Thread.Sleep(1000);
            // The rectangle at 0,0 with size 420x90 covers exactly the shown image.
            var result = Run("""{"ReadFromPath":false,"PositionX":0,"PositionY":0,"Width":420,"Height":90}""");
            Assert.False(result.Failed, result.Output);
            Assert.Equal("Screen text 77", ((string)result.Var("text").Value).Trim());
        }
        finally { shown.Kill(); }
    }
}
