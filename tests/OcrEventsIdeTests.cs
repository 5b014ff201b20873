using OcrEvents;
using OcrEventsIde;
using Xunit;

namespace BasicPackage.Tests;

public class OcrEventsIdeTests
{
    [Fact]
    public void OcrIdeDefaultsLoadAndSaveBack() => DesignerRoundTrip.Check(typeof(OcrIde), "Ocr",
        """{"IdNextActivityTrue":null,"ScreenData":{"PositionX":0,"PositionY":0,"Width":0,"Height":0,"FilePath":null,"_FilePath":null,"ReadFromPath":false,"ImageOCR":null},"Language":"Español","VariableName":null,"SaveToClipboard":false}""",
        """{"ScreenData":{"PositionX":0,"PositionY":0,"Width":0,"Height":0,"FilePath":"{dir}/scan.png","_FilePath":null,"ReadFromPath":true,"ImageOCR":null},"Language":"Ingles","VariableName":"text","SaveToClipboard":true}""");

    // the assistant sizes a screen buffer from WinForms' Screen as it opens: here that ends in FileNotFoundException for System.Windows.Forms
    [Fact]
    public void OcrAssistantNeedsWinForms()
    {
        using var ctx = DesignerRoundTrip.Context();
        var ide = DesignerRoundTrip.Load(typeof(OcrIde), """{"ScreenData":{"FilePath":"a.png","ReadFromPath":true}}""");
        var error = Assert.ThrowsAny<Exception>(() => DesignerRoundTrip.Open(ctx, ide));
        Assert.Contains("System.Windows.Forms", (error as FileNotFoundException ?? error.InnerException as FileNotFoundException).FileName);
    }
}
