/*
 * Describes the ExchangeModifyStateOfMail event to the editor: its catalog entry, collections,
 * tags and default parameters from ExchangeModifyStateOfMailIdeParameters.
 * LoadActivityParametersFromJson maps a saved activity's JSON onto
 * ExchangeModifyStateOfMailParameters and writes four values into entries found by key, which the
 * defaults step is expected to have created.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using ExchangeEmailEvents.ExchangeModifyStateOfMail;
using Parser;

namespace ExchangeEmailEventsIde.ExchangeModifyStateOfMailIde;

public class ExchangeModifyStateOfMailIde : ParentEventIde
{
    public InternalEventParameters _InternalParameters { get; set; } = new("ExchangeModifyStateOfMail", "[Exchange] Modify state of email", "", "BasicPackage", "Event");

    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Exchange", "Email" };
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "exchange", "e-mail", "modify", "state", "read", "delete", "archive" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // Only the two flow ids, the mail variable name and the action are copied into editor
        // entries here.
        var parameters = JsonActivityParser.MapJsonToClass<ExchangeModifyStateOfMailParameters>(activity.ActivityParameters);

        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["MailVariable"].UpdateValue(parameters.MailVariable);
        EventParameters["Action"].UpdateValue(parameters.Action);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The base and flow defaults are loaded with true whatever dualOut holds; unlike the
        // mail-account event, no advanced edit button is assigned.
        base.LoadActivityParametersDefault(true);
        LoadActivityFlowParametersDefault(true, true);
        EventParameters.AddRange(ExchangeModifyStateOfMailIdeParameters.Parameters(this));
        ParameterGroups.AddRange(ExchangeModifyStateOfMailIdeParameters.Groups());
    }
}
