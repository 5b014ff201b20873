/*
 * Editor-side model of the DatetimeToFormat event. LoadActivityParametersDefault fills
 * EventParameters and ParameterGroups from DatetimeToFormatIdeParameters with one outgoing id.
 * LoadActivityParametersFromJson maps the saved JSON onto DatetimeToFormatParameters and then
 * copies VariableName, Format, Calendar and Output into the entries of the same keys. Its metadata
 * files it under Datetime with time and format tags.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeToFormat;
using Parser;

namespace DatetimeEventsIde.DatetimeToFormatIde;

public class DatetimeToFormatIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeToFormatParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeToFormatParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // dualOut is ignored in favour of false, giving one next-activity id.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DatetimeToFormatIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeToFormatIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeToFormatParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["Format"].UpdateValue(parameters.Format);
        // Calendar is restored with the others. Its key must exist in the list built by
        // DatetimeToFormatIdeParameters.Parameters.
        EventParameters["Calendar"].UpdateValue(parameters.Calendar);
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeToFormat", "Date to format", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "format"]);
}
