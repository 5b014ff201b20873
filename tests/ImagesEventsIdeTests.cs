using Bunit;
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using ImagesEventsIde;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

/// <summary>What the designer tests of 022, 026, 029 and 031 share: round trip of a designer class, the robot run of saved activities, an assistant in the modal.</summary>
public static partial class DesignerRoundTrip
{
    // its defaults as saved; then an activity's JSON loads into it and saves back unchanged
    public static void Check(Type type, string eventName, string defaults, string values)
    {
        var ide = (ParentEventIde)Activator.CreateInstance(type);
        ide.LoadActivityParametersDefault();
        var saved = ide.GetBaseActivityFromParameters();
        Assert.Equal(eventName, saved.EventName);
        Assert.True(JToken.DeepEquals(JObject.Parse(defaults), JObject.Parse(saved.ActivityParameters)), saved.ActivityParameters);
        var json = JObject.Parse(values);
        json["IdNextActivityTrue"] = Next;
        saved = Load(type, json.ToString()).GetBaseActivityFromParameters();
        Assert.True(JToken.DeepEquals(json, JObject.Parse(saved.ActivityParameters)), saved.ActivityParameters);
    }

    // the saved activities, one after the other, run by the robot
    public static Robot.FlowResult Run(string variables, params BaseActivity[] activities)
    {
        var steps = new JArray(activities.Select((a, i) => new JObject
        {
            ["Id"] = $"00000000-0000-0000-0000-00000000000{i + 1}", ["EventName"] = a.EventName, ["SingleOutput"] = true,
            ["Parameters"] = JObject.Parse(a.ActivityParameters),
        }));
        return Robot.FlowRunner.Run(new JObject { ["Variables"] = JArray.Parse(variables), ["Activities"] = steps }.ToString());
    }

    // the activity's assistant (AdvancedEditButton) rendered inside the designer's modal with the activity's parameters
    public static IRenderedComponent<GenericModal> Open(BunitContext ctx, ParentEventIde ide) =>
        ctx.Render<GenericModal>(p => p.Add(m => m.InputValue, ide.EventParameters).Add(m => m.ChildContent, ide.AdvancedEditButton));

    public static BunitContext Context(DataIdeService data = null)
    {
        var ctx = new BunitContext();
        ctx.Services.AddSingleton(data ?? new DataIdeService());
        return ctx;
    }
}

public class ImagesEventsIdeTests
{
    [Fact]
    public void ImagesIdeDefaultsLoadAndSaveBack() => DesignerRoundTrip.Check(typeof(ImagesIde), "Images",
        """{"IdNextActivityTrue":null,"IdNextActivityFalse":null,"CheckImageNotFound":false,"TimeOut":"5000","MoveToImage":true,"MousePress":false,"MouseRelease":false,"Click":false,"Button":0,"ClickCount":"0","Interval":"0","MovementDelay":0,"ImageIds":[]}""",
        """{"IdNextActivityFalse":"00000000-0000-0000-0000-000000000003","CheckImageNotFound":true,"TimeOut":"100","MoveToImage":false,"MousePress":false,"MouseRelease":true,"Click":false,"Button":1,"ClickCount":"{n}","Interval":"5","MovementDelay":20,"ImageIds":["00000000-0000-0000-0000-0000000000aa"]}""");

    // the assistant shows the activity's click and image, saves the changed click type and button; a later activity without a click saves no press
    [Fact]
    public void ImagesEditorComponentSavesTheClickAndTheImages()
    {
        var image = new ScreenCaptureParameters { Id = Guid.NewGuid(), Name = "logo", ThumbnailBase64 = "", ImageBase64 = "" };
        var data = new DataIdeService();
        data.DataManagementInstance.Images.Add(image);
        using var ctx = DesignerRoundTrip.Context(data);
        var ide = DesignerRoundTrip.Load(typeof(ImagesIde), $$"""{"Click":true,"ClickCount":"1","ImageIds":["{{image.Id}}"]}""");
        var modal = DesignerRoundTrip.Open(ctx, ide);
        Assert.Equal("Click", modal.Find("#clickType").GetAttribute("value"));
        modal.Find("#clickType").Change("Press");
        modal.Find("#button").Change("Right Button");
        modal.Find("button.accept").Click();
        var saved = JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters);
        Assert.Equal((true, false, 1, "1"), ((bool)saved["MousePress"], (bool)saved["Click"], (int)saved["Button"], (string)saved["ClickCount"]));
        Assert.Equal(new[] { image.Id }, saved["ImageIds"].ToObject<Guid?[]>());

        ide = DesignerRoundTrip.Load(typeof(ImagesIde), "{}");
        DesignerRoundTrip.Open(ctx, ide).Find("button.accept").Click();
        saved = JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters);
        Assert.Equal((false, false, false), ((bool)saved["MousePress"], (bool)saved["MouseRelease"], (bool)saved["Click"]));
    }
}
