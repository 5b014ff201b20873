/*
 * Editor-side model of the DatetimeDifference event. Default setup fills EventParameters and
 * ParameterGroups from DatetimeDifferenceIdeParameters with one outgoing id. Loading from JSON
 * maps the saved parameters onto DatetimeDifferenceParameters and pushes each value into the
 * matching entry. That makes Default the source of the keys LoadValuesFromJson relies on.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeDifference;
using Parser;

namespace DatetimeEventsIde.DatetimeDifferenceIde;

public class DatetimeDifferenceIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeDifferenceParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeDifferenceParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // dualOut is overridden with false, so this event never exposes a false branch in the
        // editor.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DatetimeDifferenceIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeDifferenceIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeDifferenceParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        // VariableName and VariableName2 name the two inputs. Format and Output are restored
        // unchanged alongside them.
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["VariableName2"].UpdateValue(parameters.VariableName2);
        EventParameters["Format"].UpdateValue(parameters.Format);
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeDifference", "Difference between two dates", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "difference"]);
}
