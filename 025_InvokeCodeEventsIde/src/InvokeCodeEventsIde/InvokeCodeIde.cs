/*
 * Describes the Invoke code activity for the editor: it sets the event's identity, its Code
 * collection and search tags, fills editor parameters from a saved activity, and builds default
 * parameters, groups and an advanced edit button from InvokeCodeIdeParameters.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using InvokeCodeEvents;
using Parser;

namespace InvokeCodeEventsIde;

public class InvokeCodeIde : ParentEventIde
{
    public InternalEventParameters _InternalParameters { get; set; } = new("InvokeCode", "Invoke code", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Code" };

    public IEnumerable<string> _Tags { get; set; } = new List<string> { "invoke", "code", "csharp", "script" };

    /// <summary>
    /// Base loading runs first; then ten named editor parameters, from the branch ids and DLL
    /// reference to code, arguments and compilation state, are overwritten with values mapped from
    /// the activity's JSON parameters.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        var parameters = JsonActivityParser.MapJsonToClass<InvokeCodeParameters>(activity.ActivityParameters);

        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["DllReferenceId"].UpdateValue(parameters.DllReferenceId);
        EventParameters["DllName"].UpdateValue(parameters.DllName);
        EventParameters["Usings"].UpdateValue(parameters.Usings);
        EventParameters["Code"].UpdateValue(parameters.Code);
        EventParameters["Arguments"].UpdateValue(parameters.Arguments);
        EventParameters["CompilationResult"].UpdateValue(parameters.CompilationResult);
        EventParameters["CompilationOk"].UpdateValue(parameters.CompilationOk);
        EventParameters["ReturnArgument"].UpdateValue(parameters.ReturnArgument);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // True is passed to the base whatever dualOut the caller gives.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);

        // Parameters receive this instance, and the groups and edit button are added after the
        // base and flow defaults.
        EventParameters.AddRange(InvokeCodeIdeParameters.Parameters(this));
        ParameterGroups.AddRange(InvokeCodeIdeParameters.Groups());
        AdvancedEditButton = InvokeCodeIdeParameters.AdvancedEditButton();
    }
}
