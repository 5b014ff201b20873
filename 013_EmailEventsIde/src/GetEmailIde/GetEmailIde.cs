/*
 * Editor-side model of the GetEmail event, with two outgoing ids. LoadActivityParametersDefault
 * registers parameters, groups and an advanced edit button from GetEmailIdeParameters.
 * LoadActivityParametersFromJson maps the saved activity onto GetEmailParameters and copies each
 * field into the matching EventParameters entry. Connection can be described directly or through
 * AccountVariableName, and both sets of fields are restored.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EmailEvents.GetEmail;
using EventAuxiliaries;
using Parser;

namespace EmailEventsIde.GetEmailIde
{
    public class GetEmailIde : ParentEventIde
    {
        public InternalEventParameters _InternalParameters { get; set; } = new("GetEmail", "[Mail] Get emails", "", "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Mail management", "Email" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "e-mail", "get", "read", "imap", "getemails" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Common activity data loads before the IMAP-specific values are written into their
            // entries.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var parameters = JsonActivityParser.MapJsonToClass<GetEmailParameters>(activity.ActivityParameters);

            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            // Keys use the IMAP capitalisation of GetEmailParameters, not the ImapHost spelling
            // used by ConfigureMailAccountIde, and must match GetEmailIdeParameters exactly.
            EventParameters["IMAPHost"].UpdateValue(parameters.IMAPHost);
            EventParameters["IMAPPort"].UpdateValue(parameters.IMAPPort);
            EventParameters["User"].UpdateValue(parameters.User);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["AccountVariableName"].UpdateValue(parameters.AccountVariableName);
            // Filters and NumberEmails are restored ahead of VariableName, which names where the
            // result is kept.
            EventParameters["Filters"].UpdateValue(parameters.Filters);
            EventParameters["NumberEmails"].UpdateValue(parameters.NumberEmails);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // true and (true, true) are passed regardless of dualOut, giving the two branches
            // whose ids are loaded above.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(GetEmailIdeParameters.Parameters(this));
            ParameterGroups.AddRange(GetEmailIdeParameters.Groups());
            AdvancedEditButton = GetEmailIdeParameters.AdvancedEditButton();
        }
    }
}
