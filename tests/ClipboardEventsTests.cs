/*
 * Runs clipboard activities through the robot. Text with a variable placeholder reaches both an
 * existing and an undeclared variable; Copy and Paste are checked through the keystrokes recorded
 * in ClipboardEngine.SentKeystrokes.
 */
using Engine.Clipboard;
using Robot;
using Xunit;

public class ClipboardEventsTests
{
    [Fact]
    public void TextToClipboardThenClipboardToVariable()
    {
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("name", "String", "Ann"), Flow.Var("got", "String", "old") },
            ("TextToClipboard", new { TextClipboard = "Hi {name}" }),
            ("ClipboardToVariable", new { OutputVariableName = "got" }),
            ("ClipboardToVariable", new { OutputVariableName = "added" })));

        Assert.False(r.Failed);
        Assert.Equal("Hi Ann", r.Var("got").Value);
        // added was not declared in the flow, yet ClipboardToVariable must still create it with
        // the clipboard text.
        Assert.Equal("Hi Ann", r.Var("added").Value);
    }

    [Fact]
    public void CopyReadsTheClipboardAfterTheCopyKeystroke()
    {
        ClipboardEngine.ClipboardSetText("selected text");
        // Counted before the run, so index sent is the first keystroke this flow sends even when
        // earlier tests recorded some.
        int sent = ClipboardEngine.SentKeystrokes.Count;

        var r = FlowRunner.Run(Flow.Chain(null, ("Copy", new { OutputVariableName = "copied", Delay = 10 })));

        Assert.False(r.Failed);
        Assert.Equal("Ctrl+C", ClipboardEngine.SentKeystrokes[sent]);
        Assert.Equal("selected text", r.Var("copied").Value);
    }

    [Fact]
    public void PasteSendsThePasteKeystroke()
    {
        int sent = ClipboardEngine.SentKeystrokes.Count;

        var r = FlowRunner.Run(Flow.Chain(null, ("Paste", new { })));

        Assert.False(r.Failed);
        Assert.Equal("Ctrl+V", ClipboardEngine.SentKeystrokes[sent]);
    }
}
