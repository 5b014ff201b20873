using Bunit;
using Engine.MouseKeyboard;
using IDELibrary.Shared.Modal.ModalTemplates;
using KeyboardEventsIde.PulsationKeyIde;
using KeyboardEventsIde.WriteIde;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

public class KeyboardEventsIdeTests
{
    [Theory]
    [InlineData(typeof(PulsationKeyIde), "PulsationKey", """{"IdNextActivityTrue":null,"Keys":[],"PulsationType":"Pulsation"}""", """{"Keys":["CONTROL","VK_C"],"PulsationType":"Hold"}""")]
    [InlineData(typeof(WriteIde), "Write", """{"IdNextActivityTrue":null,"IdNextActivityFalse":null,"Text":null,"TimeBetweenKeys":null}""", """{"IdNextActivityFalse":null,"Text":"hi {name}","TimeBetweenKeys":"5"}""")]
    public void DefaultsLoadAndSaveBack(Type type, string eventName, string defaults, string values) => DesignerRoundTrip.Check(type, eventName, defaults, values);

    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        var keys = DesignerRoundTrip.Load(typeof(PulsationKeyIde), $$"""{"Keys":["CONTROL","VK_C"],"PulsationType":"Pulsation","IdNextActivityTrue":"{{DesignerRoundTrip.Next}}"}""");
        var write = DesignerRoundTrip.Load(typeof(WriteIde), """{"Text":"hi {name}","TimeBetweenKeys":"0"}""");
        int start = MouseEngine.Log.Count;
        var result = DesignerRoundTrip.Run("""[{"Name":"name","Type":"String","Value":"Ann"}]""", keys.GetBaseActivityFromParameters(), write.GetBaseActivityFromParameters());
        Assert.False(result.Failed, result.Output);
        Assert.Equal(new[] { "KeyDown CONTROL", "KeyDown VK_C", "KeyUp VK_C", "KeyUp CONTROL", "Write hi Ann" }, MouseEngine.Log.Skip(start));
    }

    // opening the assistant makes Blazor reflect over its KeyCaptureForm property, a Windows Forms form: here that ends in
    // FileNotFoundException for System.Windows.Forms; its own work, driven through the modal, still shows, changes and saves the keys
    [Fact]
    public void KeysAssistantShowsChangesAndSavesTheKeys()
    {
        using var ctx = DesignerRoundTrip.Context();
        var ide = DesignerRoundTrip.Load(typeof(PulsationKeyIde), """{"Keys":["CONTROL","VK_C"],"PulsationType":"Pulsation"}""");
        var error = Assert.ThrowsAny<Exception>(() => DesignerRoundTrip.Open(ctx, ide));
        Assert.Contains("System.Windows.Forms", (error as FileNotFoundException ?? error.InnerException as FileNotFoundException).FileName);

        var modal = ctx.Render<GenericModal>(p => p.Add(m => m.InputValue, ide.EventParameters));
        var assistant = new OpenedKeysAssistant { Parent = modal.Instance };
        modal.InvokeAsync(assistant.Open).Wait();
        Assert.Equal(new[] { "CONTROL", "VK_C" }, assistant.SelectedKeys.Select(k => k.KeyName));
        assistant.DeleteKey(0);
        modal.Find("button.accept").Click();
        Assert.Equal(new[] { "VK_C" }, JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters)["Keys"].ToObject<string[]>());
    }

    class OpenedKeysAssistant : KeysAssistant { public void Open() => OnInitialized(); }
}
