/*
 * Editor-side model of the Dll event. The metadata properties come first and file it under the Dll
 * collection. LoadActivityParametersFromJson maps the saved JSON onto DllParameters and copies
 * each field into its EventParameters entry. LoadActivityParametersDefault builds those entries,
 * groups and an advanced edit button from DllIdeParameters with a single outgoing id.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using DllEvents;
using EventAuxiliaries;
using Parser;

namespace DllEventsIde;

public class DllIde : ParentEventIde
{
    public InternalEventParameters _InternalParameters { get; set; } = new("Dll", "Dll", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Dll" };

    public IEnumerable<string> _Tags { get; set; } = new List<string> { "dll", "library", "method", "invoke" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Base state loads before the Dll fields, which are written into entries by exact key.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        var parameters = JsonActivityParser.MapJsonToClass<DllParameters>(activity.ActivityParameters);

        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        // DllReferenceId and PathDll are both restored. TypeClass, Method and Constructor follow
        // with their parameter lists, so the editor gets back the full invocation target.
        EventParameters["DllReferenceId"].UpdateValue(parameters.DllReferenceId);
        EventParameters["PathDll"].UpdateValue(parameters.PathDll);
        EventParameters["TypeClass"].UpdateValue(parameters.TypeClass);
        EventParameters["Method"].UpdateValue(parameters.Method);
        EventParameters["Constructor"].UpdateValue(parameters.Constructor);
        EventParameters["ParametersConstructor"].UpdateValue(parameters.ParametersConstructor);
        EventParameters["ParametersMethod"].UpdateValue(parameters.ParametersMethod);
        EventParameters["VariableResult"].UpdateValue(parameters.VariableResult);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // dualOut is ignored; false and (true, false) give only the true branch restored above.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DllIdeParameters.Parameters(this));
        ParameterGroups.AddRange(DllIdeParameters.Groups());
        // Unlike the date events, this one also sets an advanced edit button from its parameter
        // helper.
        AdvancedEditButton = DllIdeParameters.AdvancedEditButton();
    }
}
