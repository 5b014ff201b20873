/*
 * Converts a send-email activity between its editor parameters and its stored BaseActivity record.
 * LoadActivityParametersDefault adds the email parameters and groups from SendEmailIdeParameters,
 * and the other methods then look them up by name. GetBaseActivityFromParameters splits the values
 * into common pairs and a JSON string of email-specific pairs. LoadActivityParametersFromJson maps
 * that string back through SendEmailParameters onto the same entries, with attachments carried as
 * the FilePaths list of a WinExplorerType on both sides.
 */
using DataModels;
using EmailEvents.SendEmail;
using Parser;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

namespace EmailEventsIde.SendEmailIde
{
    internal class SendEmailIde : ParentEventIde
    {

        /// <summary>
        /// Runs the base loading first, then deserializes the activity's ActivityParameters JSON
        /// into SendEmailParameters and copies each field onto its editor entry.
        /// </summary>
        public override void LoadActivityParametersFromJson(
           BaseActivity activity,
           List<Variable> variables,
           List<IEventIde> activities
           )
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var parameters = JsonActivityParser.MapJsonToClass<SendEmailParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }


        /// <summary>
        /// Both base calls receive true whatever dualOut is, and the email parameters and groups
        /// are then added to the collections the base set up.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(SendEmailIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SendEmailIdeParameters.Groups());
        }

        public override BaseActivity GetBaseActivityFromParameters()
        {
            List<KeyValuePair<string, object>> commonParameters = new();
            List<KeyValuePair<string, object>> specificParameters = new();
            // These pairs go to GetBaseActivity to build the record itself, while the remaining
            // parameters end up in the ActivityParameters JSON.
            commonParameters.AddRange(ActivitySerializer.GetCommonParameterPairs(InternalParameters, EventParameters, ParameterGroups));

            // Saves the FilePaths list rather than the WinExplorerType object, so the cast
            // requires AttachmentPath's ParameterData to be a WinExplorerType, as
            // SendEmailIdeParameters creates it.
            KeyValuePair<string, object> attachment = new("AttachmentPath", ((WinExplorerType)EventParameters["AttachmentPath"].ParameterData).FilePaths);
            specificParameters.Add(attachment);

            // Keeps every parameter whose name is not a leaf of the group keyed "Common", so that
            // group must already exist; To, for example, yields the pair ("To", its
            // ParameterData).
            foreach ( ParameterTemplate parameter in EventParameters.Where(p => !ParameterGroups["Common"].ParameterLeaves.Any(l => l.ParameterName.Equals(p.ParameterName))))
            {
                // Parameters whose type prints as "WindowsExplorerFileOrFolder" are skipped here;
                // the attachment pair was already added from FilePaths.
                if (parameter.ParameterType.ToString() == "WindowsExplorerFileOrFolder") continue;
                specificParameters.Add( new KeyValuePair<string, object>( parameter.ParameterName, parameter.ParameterData));
            }

            // This JSON becomes ActivityParameters, the string LoadActivityParametersFromJson
            // later maps back into SendEmailParameters.
            string specificParamsInJson = ActivitySerializer.ActivityParametersToJsonFormat(specificParameters);
            BaseActivity baseActivity = ActivitySerializer.GetBaseActivity(commonParameters);
            baseActivity.DebugParameters = Debug;
            baseActivity.VisualParameters = VisualParameters;
            baseActivity.ActivityParameters = specificParamsInJson;
            return baseActivity;
        }


        /// <summary>
        /// Every name used here must already exist in EventParameters; IdNextActivityTrue is not
        /// created by SendEmailIdeParameters, so it has to come from the base setup. AttachmentPath
        /// skips UpdateValue and replaces FilePaths directly, mirroring how it is saved.
        /// </summary>
        private void LoadValuesFromJson(SendEmailParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["SmtpHost"].UpdateValue(parameters.SmtpHost);
            EventParameters["SmtpPort"].UpdateValue(parameters.SmtpPort);
            EventParameters["Username"].UpdateValue(parameters.Username);
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["AccountVariableName"].UpdateValue(parameters.AccountVariableName);
            EventParameters["To"].UpdateValue(parameters.To);
            EventParameters["FromName"].UpdateValue(parameters.FromName);
            EventParameters["Subject"].UpdateValue(parameters.Subject);
            EventParameters["Body"].UpdateValue(parameters.Body);
            ((WinExplorerType)EventParameters["AttachmentPath"].ParameterData).FilePaths = parameters.AttachmentPath;
            EventParameters["CcList"].UpdateValue(parameters.CcList);
            EventParameters["CcoList"].UpdateValue(parameters.CcoList);
        }

        /// <summary>
        /// Fixed identity of the activity: key "SendEmail", label "[Mail] Send email", an SVG icon
        /// embedded as a base64 data URI, and the strings "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new(
            "SendEmail",
            "[Mail] Send email",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC41O30NCgkuc3Qxe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qye2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9ImVudmlhbmRvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgwLjM3NSAtMzIuMTMyKSI+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTQ4LjgsNDZIMzguNmMwLjEsMC42LDAuMSwxLjMsMC4xLDEuOWgxMC4xYzAuOSwwLDEuNiwwLjgsMS42LDEuN3YzLjVMMjYuMSw3MC4zTDEuOSw1My4xdi0zLjUNCgkJYzAtMC44LDAuNi0xLjYsMS42LTEuN2gxMWMtMC4yLTAuNi0wLjMtMS4zLTAuMy0xLjlIMy41Yy0xLjksMC4xLTMuNSwxLjgtMy40LDMuOHYyOS40QzAsODEsMS41LDgyLjcsMy41LDgyLjloNDUuMw0KCQljMS45LTAuMSwzLjUtMS44LDMuNC0zLjhWNDkuNkM1Mi4xLDQ3LjYsNTAuNyw0Niw0OC44LDQ2eiBNNTAuMiw1NS40djE3LjdsLTEyLjMtOC45TDUwLjIsNTUuNHogTTEuOSw1NS41bDEyLjMsOC44bC0xMi4zLDkNCgkJQzEuOSw3My4zLDEuOSw1NS41LDEuOSw1NS41eiBNNTAuMyw3OS4xYy0wLjEsMC45LTAuOCwxLjctMS42LDEuN0gzLjVjLTAuOSwwLTEuNi0wLjgtMS42LTEuN3YtMy41bDE0LTEwLjFsOS43LDcNCgkJYzAuMywwLjMsMC42LDAuMywxLDBsOS43LTdsMTQsMTAuMVY3OS4xeiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMjYuNSIgY3k9IjE0IiByPSIxMi4yIi8+DQo8ZyBpZD0ic2VuZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNSAtNC41MDEpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNzIyIiBjbGFzcz0ic3QyIiBkPSJNMzQuMSwxMkwzNC4xLDEybC0xNCw0LjVjLTAuMiwwLjEtMC40LDAuMy0wLjUsMC41Yy0wLjEsMC4zLDAsMC41LDAuMiwwLjdsMi4zLDIuNw0KCQljMC4yLDAuMywwLjYsMC40LDEsMC4ybDYuNS0zLjhjMC4xLDAsMC4xLDAsMC4yLDB2MC4xbC00LjgsNmMtMC4yLDAuMy0wLjIsMC43LDAsMWwyLjMsMi43YzAuMiwwLjIsMC40LDAuMywwLjcsMC4zDQoJCWMwLjEsMCwwLjMtMC4xLDAuNC0wLjJzMC4xLTAuMiwwLjItMC4ybDYuNy0xMy4xbDAsMGMwLjMtMC41LDAtMS4xLTAuNS0xLjRDMzQuNiwxMS45LDM0LjQsMTEuOSwzNC4xLDEyeiIvPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage", "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "Mail management", "Email"
        };

        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "e-mail", "send"
        };
    }
}
