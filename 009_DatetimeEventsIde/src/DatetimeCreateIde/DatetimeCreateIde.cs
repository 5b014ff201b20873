/*
 * Editor-side model of the DatetimeCreate event, built the same way as the other date events. The
 * Default method registers parameters and groups from DatetimeCreateIdeParameters with a single
 * next-activity id. The JSON method maps the stored activity onto DatetimeCreateParameters and
 * writes each field into its EventParameters entry. The trailing properties list it under the
 * Datetime collection with time and create tags.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using DatetimeEvents.DatetimeCreate;
using Parser;

namespace DatetimeEventsIde.DatetimeCreateIde;

public class DatetimeCreateIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The common activity data loads first; the date-specific values below are written over
        // it.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        DatetimeCreateParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeCreateParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The dualOut argument is ignored. Only the true branch is set up, which is why
        // LoadValuesFromJson reads IdNextActivityTrue but no false id.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        EventParameters.AddRange(DatetimeCreateIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeCreateIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeCreateParameters parameters)
    {
        // Keys are matched as written, singular Year/Month/Day/Hour next to plural
        // Minutes/Seconds. Each one must equal a key registered by DatetimeCreateIdeParameters, or
        // the saved value has nowhere to go.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["Year"].UpdateValue(parameters.Year);
        EventParameters["Month"].UpdateValue(parameters.Month);
        EventParameters["Day"].UpdateValue(parameters.Day);
        EventParameters["Hour"].UpdateValue(parameters.Hour);
        EventParameters["Minutes"].UpdateValue(parameters.Minutes);
        EventParameters["Seconds"].UpdateValue(parameters.Seconds);
        EventParameters["DefaultDate"].UpdateValue(parameters.DefaultDate);
        EventParameters["Output"].UpdateValue(parameters.Output);
    }

    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("DatetimeCreate", "Create a date", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "create"]);
}
