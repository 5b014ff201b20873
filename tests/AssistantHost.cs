/*
 * Helpers for designer tests. DesignerRoundTrip builds a designer activity class from its type
 * name and checks two things: its defaults serialise under the event name, and text values survive
 * a load and a save. AssistantHost renders an activity's AdvancedEditButton as the ChildContent of
 * a GenericModal under bUnit, with a DataIdeService registered as a singleton and pointed at the
 * edited activity. Accept and Cancel click the modal's footer buttons and wait until OnClose has
 * stored a ModalResult.
 */
using Bunit;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

public static partial class DesignerRoundTrip
{
    /// <summary>
    /// Type.GetType with true throws when the name cannot be resolved, so a mistyped name fails the
    /// test at once instead of giving null; the class needs a public parameterless constructor.
    /// </summary>
    public static ParentEventIde New(string type) => (ParentEventIde)Activator.CreateInstance(Type.GetType(type, true));

    /// <summary>Defaults serialise under the event name with every parameter; every null or text parameter loaded from JSON shows in
    /// the parameters and is saved back unchanged (except <paramref name="notText"/>, parameters of other types); flow ids stay.</summary>
    public static void CheckFilled(string type, string eventName, string notText = "")
    {
        var ide = New(type);
        ide.LoadActivityParametersDefault();
        var saved = ide.GetBaseActivityFromParameters();
        Assert.Equal(eventName, saved.EventName);
        var json = JObject.Parse(saved.ActivityParameters);
        // Common-group parameters and AttachmentPath are removed from both sides, so the
        // comparison covers only the event's own parameters; Except ignores names that are absent.
        var common = ide.ParameterGroups["Common"].ParameterLeaves.Select(l => l.ParameterName).Append("AttachmentPath");
        Assert.Equal(ide.EventParameters.Select(p => p.ParameterName).Except(common).Order(), json.Properties().Select(p => p.Name).Except(common).Order());

        // Each null or string value not starting with IdNext and not named in notText becomes a
        // marker, e.g. a null OutputVariableName becomes "vOutputVariableName"; with the default
        // notText, Split yields one empty name, which matches no property.
        foreach (var p in json.Properties().Where(p => p.Value.Type is JTokenType.Null or JTokenType.String && !p.Name.StartsWith("IdNext") && !notText.Split(',').Contains(p.Name)))
            p.Value = "v" + p.Name;
        // A fresh Guid in the flow link makes the final comparison prove that ids are kept through
        // load and save.
        json["IdNextActivityTrue"] = Guid.NewGuid().ToString();
        ide = Load(Type.GetType(type, true), json.ToString());
        // Only the marked values are checked; the ?. turns a null ParameterData into a failed
        // assertion instead of an exception.
        foreach (var p in json.Properties().Where(p => p.Value.Type == JTokenType.String && p.Value.ToString() == "v" + p.Name))
            Assert.Equal("v" + p.Name, ide.EventParameters[p.Name].ParameterData?.ToString());
        var back = JObject.Parse(ide.GetBaseActivityFromParameters().ActivityParameters);
        // Every property, including the Guid and untouched non-text values, must come back
        // deep-equal.
        foreach (var p in json.Properties())
            Assert.True(JToken.DeepEquals(p.Value, back[p.Name]), $"{p.Name}: {p.Value} != {back[p.Name]}");
    }
}

/// <summary>An activity's AdvancedEditButton rendered inside the stand-in's GenericModal, as the studio opens it.</summary>
internal sealed class AssistantHost : IDisposable
{
    public readonly BunitContext Ctx = new();
    public readonly DataIdeService Data = new();
    public readonly ParentEventIde Ide;
    public IRenderedComponent<GenericModal> Modal;
    /// <summary>
    /// Stays null until OnClose fires, which is what Accept and Cancel wait for.
    /// </summary>
    public ModalResult Result;

    public AssistantHost(ParentEventIde ide, Action<DataIdeService> setup = null)
    {
        // Register returns at once after its first call, so every host can call it before
        // rendering.
        Robot.MonoWinForms.Register();
        Ide = ide;
        // Loose mode makes JavaScript calls that were not set up return defaults instead of
        // throwing.
        Ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        Ctx.Services.AddSingleton(Data);
        // Set before setup runs, so a setup action can see or replace the selected activity.
        Data.DataManagementInstance.SelectedActivity = ide;
        setup?.Invoke(Data);
        // The modal gets the same EventParameters collection that P and the indexer read, so
        // values edited in the modal show through them.
        Modal = Ctx.Render<GenericModal>(p => p.Add(m => m.InputValue, ide.EventParameters).Add(m => m.Variables, Data.DataManagementInstance.Variables)
            .Add(m => m.OnClose, r => Result = r).Add(m => m.ChildContent, ide.AdvancedEditButton));
    }

    public ParameterTemplateCollection P => Ide.EventParameters;

    public object this[string name] => P[name].ParameterData;

    /// <summary>
    /// WaitForAssertion reruns the whole lambda after renders, finding and clicking again until
    /// Result is set or bUnit times out.
    /// </summary>
    public void Accept() => Modal.WaitForAssertion(() => { Modal.Find(".modal-footer button.accept").Click(); Assert.NotNull(Result); });

    public void Cancel() => Modal.WaitForAssertion(() => { Modal.Find(".modal-footer button.cancel").Click(); Assert.NotNull(Result); });

    /// <summary>
    /// The type name must already be a key of Globals.VariableTypes.
    /// </summary>
    public static Variable Var(string name, string type, object value = null) =>
        new() { Name = name, ExpandedType = GlobalVariables.Globals.VariableTypes[type], Value = value };

    public void Dispose() => Ctx.Dispose();
}
