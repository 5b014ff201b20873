/*
 * Tests the Ocr designer class. Its nested ScreenData parameters must round-trip, and the
 * bUnit-hosted assistant must preview a PNG's text and save a path that the robot then reads. An
 * activity saved without ScreenData must still open and gain it on Accept.
 */
using Bunit;
using OcrEvents;
using OcrEventsIde;
using Xunit;

namespace BasicPackage.Tests;

public class OcrEventsIdeTests
{
    /// <summary>
    /// ScreenData is an object nested inside the parameters. The defaults have Language "Español",
    /// and the filled values switch to reading from a path.
    /// </summary>
    [Fact]
    public void OcrIdeDefaultsLoadAndSaveBack() => DesignerRoundTrip.Check(typeof(OcrIde), "Ocr",
        """{"IdNextActivityTrue":null,"ScreenData":{"PositionX":0,"PositionY":0,"Width":0,"Height":0,"FilePath":null,"_FilePath":null,"ReadFromPath":false,"ImageOCR":null},"Language":"Español","VariableName":null,"SaveToClipboard":false}""",
        """{"ScreenData":{"PositionX":0,"PositionY":0,"Width":0,"Height":0,"FilePath":"{dir}/scan.png","_FilePath":null,"ReadFromPath":true,"ImageOCR":null},"Language":"Ingles","VariableName":"text","SaveToClipboard":true}""");

    // the assistant opens on the activity; a PNG's path typed in, Preview shows its text; Accept saves the path, which the robot reads
    [Fact]
    public void OcrAssistantPreviewsAndSavesAPngPath()
    {
        // The PNG is drawn by OcrEventsTests.TextPng, which writes the text in black on white.
        string path = OcrEventsTests.TextPng("Invoice 2026");
        using var host = new AssistantHost(DesignerRoundTrip.Load(typeof(OcrIde), """{"ScreenData":{"ReadFromPath":false},"Language":"Ingles","VariableName":"text"}"""));
        // Selecting Path as the origin shows the path input that the next line fills in.
        host.Modal.Find("select.lannezo-origin-dropdown").Change("Path");
        host.Modal.Find(".lannezo-ocr-container input").Change(path);
        host.Modal.FindAll("button").Single(b => b.TextContent.Contains("Preview")).Click();
        // The preview is polled for up to ten seconds and trimmed, because OCR output may carry
        // surrounding whitespace.
        host.Modal.WaitForAssertion(() => Assert.Equal("Invoice 2026", host.Modal.Find("textarea").GetAttribute("value")?.Trim()), TimeSpan.FromSeconds(10));
        host.Accept();
        var result = DesignerRoundTrip.Run("[]", host.Ide.GetBaseActivityFromParameters());
        Assert.False(result.Failed, result.Output);
        Assert.Equal("Invoice 2026", ((string)result.Var("text").Value).Trim());
    }

    // an activity saved without screen data: the assistant opens on it, and Accept saves one
    [Fact]
    public void OcrAssistantOpensOnAnActivityWithoutScreenData()
    {
        using var host = new AssistantHost(DesignerRoundTrip.Load(typeof(OcrIde), """{"Language":"Ingles","VariableName":"text"}"""));
        host.Accept();
        // After Accept, the ScreenData parameter holds an OcrData object.
        Assert.IsType<OcrData>(host["ScreenData"]);
    }
}
