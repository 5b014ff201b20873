/*
 * Tests the four clipboard designer classes against their run-time form. It covers each class's
 * defaults and a load-then-save round trip of values, a TextToClipboard and ClipboardToVariable
 * pair saved by the designer and run by the robot, and which fields the serializer puts on the
 * BaseActivity rather than into ActivityParameters.
 */
using ClipboardEventsIde.ClipboardToVariableIde;
using ClipboardEventsIde.CopyIde;
using ClipboardEventsIde.PasteIde;
using ClipboardEventsIde.TextToClipboardIde;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

public class ClipboardEventsIdeTests
{
    /// <summary>
    /// Used both as the first step's IdNextActivityTrue and as the second step's Id, so the two
    /// activities link.
    /// </summary>
    const string Next = "00000000-0000-0000-0000-000000000002";

    /// <summary>
    /// The given JSON replaces ActivityParameters while the activity's other fields (Id, Caption
    /// and so on) are kept; no variables or other activities are passed.
    /// </summary>
    static T Load<T>(string parameters, BaseActivity activity = null) where T : ParentEventIde, new()
    {
        var ide = new T();
        activity ??= new BaseActivity();
        activity.ActivityParameters = parameters;
        ide.LoadActivityParametersFromJson(activity, new List<Variable>(), new List<IEventIde>());
        return ide;
    }

    // each designer class: its defaults, then the activity JSON loads into its parameters and saves back unchanged
    [Theory]
    [InlineData(typeof(CopyIde), "Copy", "{\"OutputVariableName\":null,\"Delay\":100}", "{\"OutputVariableName\":\"out\",\"Delay\":250}")]
    [InlineData(typeof(ClipboardToVariableIde), "ClipboardToVariable", "{\"OutputVariableName\":null}", "{\"OutputVariableName\":\"out\"}")]
    [InlineData(typeof(TextToClipboardIde), "TextToClipboard", "{\"TextClipboard\":null}", "{\"TextClipboard\":\"hi {name}\"}")]
    [InlineData(typeof(PasteIde), "Paste", "{}", "{}")]
    public void DefaultsLoadAndSaveBack(Type type, string eventName, string defaults, string values)
    {
        var ide = (ParentEventIde)Activator.CreateInstance(type);
        ide.LoadActivityParametersDefault();
        var saved = ide.GetBaseActivityFromParameters();
        Assert.Equal(eventName, saved.EventName);
        var expected = JObject.Parse(defaults);
        // Saved defaults carry IdNextActivityTrue as null, so it is added before the exact
        // comparison, where any extra or missing parameter fails.
        expected["IdNextActivityTrue"] = null;
        Assert.True(JToken.DeepEquals(expected, JObject.Parse(saved.ActivityParameters)), saved.ActivityParameters);

        var json = JObject.Parse(values);
        json["IdNextActivityTrue"] = Next;
        // A fresh instance, so the defaults loaded above cannot mask values that fail to load.
        ide = (ParentEventIde)Activator.CreateInstance(type);
        ide.LoadActivityParametersFromJson(new BaseActivity { ActivityParameters = json.ToString() }, new List<Variable>(), new List<IEventIde>());
        // Compared as strings and without the flow link: Delay 250 is checked as "250".
        foreach (var p in JObject.Parse(values).Properties())
            Assert.Equal(p.Value.ToString(), ide.EventParameters[p.Name].ParameterData.ToString());
        Assert.True(JToken.DeepEquals(json, JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters)));
    }

    // what the designer saves, the robot runs: TextToClipboard then ClipboardToVariable
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        // The doubled braces of the interpolated string give literal braces, so TextClipboard is
        // "hi {name}", a placeholder the robot fills with the variable.
        var first = Load<TextToClipboardIde>($"{{\"TextClipboard\":\"hi {{name}}\",\"IdNextActivityTrue\":\"{Next}\"}}").GetBaseActivityFromParameters();
        var second = Load<ClipboardToVariableIde>("{\"OutputVariableName\":\"out\"}").GetBaseActivityFromParameters();
        // Points the first activity's link at this one; it has no link of its own, so the flow
        // ends here.
        second.Id = Guid.Parse(Next);
        JObject Step(BaseActivity a) => new() { ["Id"] = a.Id, ["EventName"] = a.EventName, ["Parameters"] = JObject.Parse(a.ActivityParameters) };
        var flow = new JObject
        {
            ["Variables"] = JArray.Parse("[{\"Name\":\"name\",\"Type\":\"String\",\"Value\":\"Ann\"},{\"Name\":\"out\",\"Type\":\"String\",\"Value\":\"\"}]"),
            ["Activities"] = new JArray(Step(first), Step(second)),
        };
        var result = Robot.FlowRunner.Run(flow.ToString());
        Assert.False(result.Failed, result.Output);
        // With name set to "Ann", "hi {name}" becomes "hi Ann" on the clipboard and then in out.
        Assert.Equal("hi Ann", result.Var("out").Value);
    }

    // the serializer: Common parameters go to the BaseActivity, not into ActivityParameters; flow ids stay; a file picker is written as its paths
    [Fact]
    public void SerializerRules()
    {
        var id = Guid.NewGuid();
        // Caption, SingleOutput and DelayBefore come from the BaseActivity, not the JSON, and must
        // reappear on the saved activity.
        var ide = Load<CopyIde>($"{{\"OutputVariableName\":\"out\",\"Delay\":5,\"IdNextActivityTrue\":\"{Next}\"}}",
            new BaseActivity { Id = id, Caption = "my copy", SingleOutput = true, DelayBefore = 7 });
        ide.EventParameters.Add(new ParameterTemplate("AttachmentPath", InputTypes.WinFileExplorer, new WinExplorerType(false, false, "All Files (*.*)|*.*", "", new List<string> { "a.txt" }, true)));
        // A Guid value is expected back in the JSON as its string form, like Next.
        ide.EventParameters.Add(new ParameterTemplate("IdNextActivityFalse", InputTypes.Hidden, Guid.Parse(Next)));

        var saved = ide.GetBaseActivityFromParameters();
        Assert.Equal((id, "Copy", "my copy", true, 7), (saved.Id, saved.EventName, saved.Caption, saved.SingleOutput, saved.DelayBefore));
        var json = JObject.Parse(saved.ActivityParameters);
        // Sorted names: Caption, DelayBefore and SingleOutput must not appear here, while the
        // added AttachmentPath and IdNextActivityFalse must.
        Assert.Equal(new[] { "AttachmentPath", "Delay", "IdNextActivityFalse", "IdNextActivityTrue", "OutputVariableName" }, json.Properties().Select(p => p.Name).Order());
        Assert.Equal(Next, (string)json["IdNextActivityTrue"]);
        Assert.Equal(Next, (string)json["IdNextActivityFalse"]);
        // The file picker is written as the array of its selected paths, not as its settings.
        Assert.Equal(new[] { "a.txt" }, json["AttachmentPath"].ToObject<string[]>());
    }
}
