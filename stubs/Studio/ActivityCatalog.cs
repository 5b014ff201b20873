// Part of the designer stand-in: loads BasicPackage and the designer activities of its EventsIde assemblies.
using System.Reflection;
using CompoundDataModels.Variables;
using DataModels;
using EventAuxiliaries;
using GlobalVariables;
using IDELibrary.Services;
using Newtonsoft.Json.Linq;

namespace Studio;

/// <summary>One designer activity class: its run-time EventName, display name, icon, collections and tags.</summary>
public record ActivityInfo(string Assembly, Type Type, string EventName, string DisplayName, string Icon, string[] Collections, string[] Tags);

public class ActivityCatalog
{
    public List<ActivityInfo> Activities { get; } = new();
    public List<string> MissingAssemblies { get; } = new();
    public Dictionary<string, string> FailedTypes { get; } = new();

    /// <summary>Loads BasicPackage (translator, variable types) and every ParentEventIde subclass of the EventsIde assemblies found next to the app.</summary>
    public static ActivityCatalog Load()
    {
        var catalog = new ActivityCatalog();
        var package = new BasicPackage.BasicPackage();
        package.LoadPackageTranslator();
        Globals.VariableTypes.AddRange(package.VariableTypes);
        foreach (var name in package.EventsIde)
        {
            Assembly assembly;
            try { assembly = Assembly.Load(name); }
            catch (FileNotFoundException) { catalog.MissingAssemblies.Add(name); continue; }
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (var type in types.Where(t => t.IsSubclassOf(typeof(ParentEventIde)) && !t.IsAbstract).OrderBy(t => t.FullName))
            {
                try
                {
                    var ide = (ParentEventIde)Activator.CreateInstance(type);
                    var p = ide.InternalParameters;
                    catalog.Activities.Add(new ActivityInfo(name, type, p?.Name, p?.DisplayName, p?.Icon, ide.Collections.ToArray(), ide.Tags.ToArray()));
                }
                catch (Exception e) { catalog.FailedTypes[type.FullName] = e.GetBaseException().Message; }
            }
        }
        return catalog;
    }

    /// <summary>The designer data: one workflow with a few variables.</summary>
    public static DataIdeService NewDataIdeService()
    {
        var data = new DataIdeService();
        data.DataManagementInstance.Variables.AddRange(new[]
        {
            new VariableIde(new Variable("text", Globals.VariableTypes["String"], "hello")),
            new VariableIde(new Variable("number", Globals.VariableTypes["Integer"], 1)),
        });
        return data;
    }

    /// <summary>An activity from pasted JSON: a flow activity (Parameters object), a BaseActivity (ActivityParameters text), or the parameters alone.</summary>
    public static BaseActivity ParseActivity(string json, string eventName)
    {
        var o = JObject.Parse(json);
        var activity = o.ContainsKey("ActivityParameters") || o.ContainsKey("Parameters") ? o.ToObject<BaseActivity>() : new BaseActivity();
        activity.EventName ??= eventName;
        activity.ActivityParameters = o["Parameters"] is JObject p ? p.ToString() : o.ContainsKey("ActivityParameters") ? (string)o["ActivityParameters"] : o.ToString();
        return activity;
    }

    /// <summary>The activity as the robot's flow file takes it.</summary>
    public static string ToFlowActivity(BaseActivity a) => new JObject
    {
        ["Id"] = a.Id, ["EventName"] = a.EventName, ["Name"] = a.Name, ["Caption"] = a.Caption, ["SingleOutput"] = a.SingleOutput,
        ["Parameters"] = JObject.Parse(a.ActivityParameters ?? "{}"),
    }.ToString();
}
