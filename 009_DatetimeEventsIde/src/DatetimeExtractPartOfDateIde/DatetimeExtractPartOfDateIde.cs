/*
 * Editor-side model of the DatetimeExtractPartOfDate event. LoadActivityParametersDefault
 * registers the parameter list and groups from DatetimeExtractPartOfDateIdeParameters with one
 * outgoing id. LoadActivityParametersFromJson maps the saved JSON onto
 * DatetimeExtractPartOfDateParameters and copies each of its ten fields into the same-named
 * EventParameters entry. Every key read there has to be among those that the Default step
 * registered.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeExtractPartOfDate;
using Parser;

namespace DatetimeEventsIde.DatetimeExtractPartOfDateIde;

public class DatetimeExtractPartOfDateIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Base loading first; the field copies below overwrite values in the parameter entries the
        // shared logic prepared.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeExtractPartOfDateParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeExtractPartOfDateParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // false is passed whatever dualOut holds, matching the single IdNextActivityTrue restored
        // below.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DatetimeExtractPartOfDateIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeExtractPartOfDateIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeExtractPartOfDateParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        // Date names the source value. The Year through DayOfYear entries that follow are restored
        // one for one from fields of the same name, so adding a part means adding it to both
        // classes with the same key.
        EventParameters["Date"].UpdateValue(parameters.Date);
        EventParameters["Year"].UpdateValue(parameters.Year);
        EventParameters["Month"].UpdateValue(parameters.Month);
        EventParameters["Day"].UpdateValue(parameters.Day);
        EventParameters["Hour"].UpdateValue(parameters.Hour);
        EventParameters["Minute"].UpdateValue(parameters.Minute);
        EventParameters["Second"].UpdateValue(parameters.Second);
        EventParameters["DayOfWeek"].UpdateValue(parameters.DayOfWeek);
        EventParameters["DayOfYear"].UpdateValue(parameters.DayOfYear);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeExtractPartOfDate", "Extract part of a date", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "extract"]);
}
