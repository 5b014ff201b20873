/*
 * Editor-side model of the DatetimeAdd event. LoadActivityParametersDefault builds its editable
 * parameters and groups from DatetimeAddIdeParameters. LoadActivityParametersFromJson maps a saved
 * activity's JSON onto DatetimeAddParameters and copies each field into the EventParameters entry
 * of the same key. The underscore-prefixed properties hold the catalogue entry and its Datetime
 * collection and tags.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeAdd;
using Parser;

namespace DatetimeEventsIde.DatetimeAddIde;

public class DatetimeAddIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The base loader runs first, so the shared activity state is in place before the
        // event-specific values are written over it.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeAddParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeAddParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // dualOut is not consulted: false is passed here and (true, false) below. Like the other
        // non-branching date events, only IdNextActivityTrue is loaded later.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DatetimeAddIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeAddIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeAddParameters parameters)
    {
        // Lookups are by exact string key, so every key here must match one added by
        // DatetimeAddIdeParameters.Parameters.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["Years"].UpdateValue(parameters.Years);
        EventParameters["Months"].UpdateValue(parameters.Months);
        EventParameters["Days"].UpdateValue(parameters.Days);
        EventParameters["Hours"].UpdateValue(parameters.Hours);
        EventParameters["Minutes"].UpdateValue(parameters.Minutes);
        EventParameters["Seconds"].UpdateValue(parameters.Seconds);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeAdd", "Addition to a date variable", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "addition"]);
}
