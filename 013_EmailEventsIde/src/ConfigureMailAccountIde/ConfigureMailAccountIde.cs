/*
 * Editor-side model of the ConfigureMailAccount event. It registers two outgoing ids, and
 * LoadActivityParametersFromJson restores both along with the IMAP and SMTP host and port, the
 * credentials and the target variable. Default setup draws parameters, groups and an advanced edit
 * button from ConfigureMailAccountIdeParameters. JSON loading copies
 * ConfigureMailAccountParameters fields into those entries by key, so the two lists must use the
 * same key names.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EmailEvents.ConfigureMailAccount;
using EventAuxiliaries;
using Parser;

namespace EmailEventsIde.ConfigureMailAccountIde
{
    public class ConfigureMailAccountIde : ParentEventIde
    {
        public InternalEventParameters _InternalParameters { get; set; } = new("ConfigureMailAccount", "[Mail] Configure mail account", "", "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Mail management", "Email" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "e-mail", "account", "configure", "imap", "smtp" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Base loading runs first; the mail-specific values below then fill the entries the
            // Default step registered.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var parameters = JsonActivityParser.MapJsonToClass<ConfigureMailAccountParameters>(activity.ActivityParameters);

            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            // Action is restored ahead of the connection fields, like any other entry, by its
            // string key.
            EventParameters["Action"].UpdateValue(parameters.Action);
            EventParameters["ImapHost"].UpdateValue(parameters.ImapHost);
            EventParameters["ImapPort"].UpdateValue(parameters.ImapPort);
            EventParameters["SmtpHost"].UpdateValue(parameters.SmtpHost);
            EventParameters["SmtpPort"].UpdateValue(parameters.SmtpPort);
            EventParameters["Username"].UpdateValue(parameters.Username);
            // Both Password and SecurePassword are restored, so the editor keeps whichever of the
            // two the user filled in.
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Passes true and (true, true), unlike the single-branch events, which matches the
            // IdNextActivityFalse restored above. dualOut is not consulted.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ConfigureMailAccountIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ConfigureMailAccountIdeParameters.Groups());
            AdvancedEditButton = ConfigureMailAccountIdeParameters.AdvancedEditButton();
        }
    }
}
