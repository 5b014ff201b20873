using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

/// <summary>The designer jobs the *EventsIde tests share: defaults, load from an activity JSON, save back; a robot run of what was saved.</summary>
public static partial class DesignerRoundTrip
{
    public const string Next = "00000000-0000-0000-0000-000000000002", NextFalse = "00000000-0000-0000-0000-000000000003";

    public static ParentEventIde Load(Type type, string parameters)
    {
        var ide = (ParentEventIde)Activator.CreateInstance(type);
        ide.LoadActivityParametersFromJson(new BaseActivity { ActivityParameters = parameters }, new List<Variable>(), new List<IEventIde>());
        return ide;
    }

    // defaults: the run-time EventName and exactly the given parameter names (+ the exits it declares);
    // then the values (single-quoted JSON; the True exit gets an id, a False exit null unless given) load into the parameters and save back unchanged
    public static void Check(Type type, string eventName, string values)
    {
        var ide = (ParentEventIde)Activator.CreateInstance(type);
        ide.LoadActivityParametersDefault();
        var saved = ide.GetBaseActivityFromParameters();
        Assert.Equal(eventName, saved.EventName);
        var defaults = JObject.Parse(saved.ActivityParameters);
        var json = JObject.Parse(values);
        if (defaults.ContainsKey("IdNextActivityTrue")) json["IdNextActivityTrue"] = Next;
        if (defaults.ContainsKey("IdNextActivityFalse") && !json.ContainsKey("IdNextActivityFalse")) json["IdNextActivityFalse"] = null;
        Assert.Equal(json.Properties().Select(p => p.Name).Order(), defaults.Properties().Select(p => p.Name).Order());
        var back = Load(type, json.ToString()).GetBaseActivityFromParameters().ActivityParameters;
        Assert.True(JToken.DeepEquals(json, JObject.Parse(back)), back);
    }

    // runs the saved activities one after the other in the robot
    public static Robot.FlowResult Run(string variables, params (Type type, string parameters)[] activities)
    {
        var steps = new JArray();
        for (var i = 0; i < activities.Length; i++)
        {
            var saved = Load(activities[i].type, activities[i].parameters).GetBaseActivityFromParameters();
            var parameters = JObject.Parse(saved.ActivityParameters);
            parameters["IdNextActivityTrue"] = i + 1 < activities.Length ? $"00000000-0000-0000-0000-00000000000{i + 2}" : null;
            parameters["IdNextActivityFalse"] = null;
            steps.Add(new JObject { ["Id"] = $"00000000-0000-0000-0000-00000000000{i + 1}", ["EventName"] = saved.EventName, ["Parameters"] = parameters });
        }
        return Robot.FlowRunner.Run(new JObject { ["Variables"] = JArray.Parse(variables), ["Activities"] = steps }.ToString());
    }
}
