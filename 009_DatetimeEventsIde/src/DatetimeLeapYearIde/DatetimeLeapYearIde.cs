/*
 * Editor-side model of the DatetimeLeapYear event. Unlike most date events here, it is set up with
 * two outgoing ids, and both IdNextActivityTrue and IdNextActivityFalse are restored from JSON.
 * Parameters and groups come from DatetimeLeapYearIdeParameters, and saved values are copied into
 * them by key after the base load.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeLeapYear;
using Parser;

namespace DatetimeEventsIde.DatetimeLeapYearIde;

public class DatetimeLeapYearIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeLeapYearParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeLeapYearParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Passes true, and (true, true) to the flow defaults, unlike the single-branch date
        // events. dualOut itself is still not consulted.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);

        EventParameters.AddRange(DatetimeLeapYearIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeLeapYearIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeLeapYearParameters parameters)
    {
        // Both branch ids are restored. Dropping IdNextActivityFalse here would lose the second
        // link on reload even though the editor offers it.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeLeapYear", "Leap year", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "leapyear"]);
}
