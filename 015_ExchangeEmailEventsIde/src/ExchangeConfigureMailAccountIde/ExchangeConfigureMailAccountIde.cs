/*
 * Describes the ExchangeConfigureMailAccount event to the editor: its catalog entry, collections,
 * tags and default parameter set, and how a saved activity's JSON is read back.
 * LoadActivityParametersDefault appends entries, groups and the advanced edit button from
 * ExchangeConfigureMailAccountIdeParameters. LoadActivityParametersFromJson then writes values
 * into entries looked up by key, so it expects those entries to exist already.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using ExchangeEmailEvents.ExchangeConfigureMailAccount;
using Parser;

namespace ExchangeEmailEventsIde.ExchangeConfigureMailAccountIde
{
    public class ExchangeConfigureMailAccountIde : ParentEventIde
    {
        /// <summary>
        /// Built from five strings: the event key, which matches the runtime event's name, a
        /// bracketed display title, an empty string, then "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("ExchangeConfigureMailAccount", "[Exchange] Configure mail account", "", "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Exchange", "Email" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "exchange", "e-mail", "account", "configure" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Each value below is copied by hand from this mapped object into the entry of the
            // same name, so a new field needs its own line here as well.
            var parameters = JsonActivityParser.MapJsonToClass<ExchangeConfigureMailAccountParameters>(activity.ActivityParameters);

            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["User"].UpdateValue(parameters.User);
            EventParameters["Domain"].UpdateValue(parameters.Domain);
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["Url"].UpdateValue(parameters.Url);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Both base loaders get true whatever dualOut holds, and they run before this event's
            // own entries and groups are appended.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ExchangeConfigureMailAccountIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ExchangeConfigureMailAccountIdeParameters.Groups());
            AdvancedEditButton = ExchangeConfigureMailAccountIdeParameters.AdvancedEditButton();
        }
    }
}
