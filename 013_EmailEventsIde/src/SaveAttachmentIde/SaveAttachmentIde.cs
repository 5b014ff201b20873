/*
 * Provides the editor side of an activity that saves an email's attachment, set up with a mail
 * variable and a download path. SaveAttachmentIde fills its parameters from
 * SaveAttachmentIdeParameters, which builds the two parameter templates and places them in an
 * input group and an output group. On load, SaveAttachmentIde copies the stored values from the
 * activity's JSON into those entries by name. It does not override GetBaseActivityFromParameters,
 * so saving follows the base class.
 */
using CompoundDataModels.Constants;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;
using EmailEvents.SaveAttachment;

namespace EmailEventsIde.SaveAttachmentIde
{
    public class SaveAttachmentIde : ParentEventIde
    {
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Base fields are loaded first; then the JSON string in ActivityParameters is mapped
            // to SaveAttachmentParameters and copied into the editable entries.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var _eventParameters = JsonActivityParser.MapJsonToClass<SaveAttachmentParameters>(activity.ActivityParameters);
            LoadValuesFromJson(_eventParameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // dualOut is ignored: the base and flow loaders always receive true, whatever the
            // caller passes.
            base.LoadActivityParametersDefault(true);
            LoadActivityFlowParametersDefault(true, true);
            // The two templates and two groups below are appended to the inherited collections
            // after the default and flow entries.
            EventParameters.AddRange(SaveAttachmentIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SaveAttachmentIdeParameters.Groups());
        }

        private void LoadValuesFromJson(SaveAttachmentParameters parameters)
        {
            // Each value goes into the entry with the same name, so all four names must already be
            // in EventParameters; both the true and the false next-activity ids are restored here.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["MailVariable"].UpdateValue(parameters.MailVariable);
            EventParameters["DownloadPathAttachment"].UpdateValue(parameters.DownloadPathAttachment);
        }

        /// <summary>
        /// Declared with new, so these hide the base members, and a ParentEventIde reference still
        /// reads the base values; the arguments are the internal name, display title, an inline
        /// image data URI and two classifier strings.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "SaveAttachment",
            "[Mail] Save attachment from an email",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC41O30NCgkuc3Qxe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qye2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTt9DQo8L3N0eWxlPg0KPGcgaWQ9ImVudmlhbmRvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgwLjM3NSAtMzIuMTMyKSI+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTQ4LjgsNDZIMzguNmMwLjEsMC42LDAuMSwxLjMsMC4xLDEuOWgxMC4xYzAuOSwwLDEuNiwwLjgsMS42LDEuN3YzLjVMMjYuMSw3MC4zTDEuOSw1My4xdi0zLjUNCgkJYzAtMC44LDAuNi0xLjYsMS42LTEuN2gxMWMtMC4yLTAuNi0wLjMtMS4zLTAuMy0xLjlIMy41Yy0xLjksMC4xLTMuNSwxLjgtMy40LDMuOHYyOS40QzAsODEsMS41LDgyLjcsMy41LDgyLjloNDUuMw0KCQljMS45LTAuMSwzLjUtMS44LDMuNC0zLjhWNDkuNkM1Mi4xLDQ3LjYsNTAuNyw0Niw0OC44LDQ2eiBNNTAuMiw1NS40djE3LjdsLTEyLjMtOC45TDUwLjIsNTUuNHogTTEuOSw1NS41bDEyLjMsOC44bC0xMi4zLDlWNTUuNXoNCgkJIE01MC4zLDc5LjFjLTAuMSwwLjktMC44LDEuNy0xLjYsMS43SDMuNWMtMC45LDAtMS42LTAuOC0xLjYtMS43di0zLjVsMTQtMTAuMWw5LjcsN2MwLjMsMC4zLDAuNiwwLjMsMSwwbDkuNy03bDE0LDEwLjFWNzkuMXoiLz4NCjwvZz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjI2LjUiIGN5PSIxNCIgcj0iMTIuMiIvPg0KPGcgaWQ9ImFycm93LWRvd24tc2hvcnQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDQ4My40OTggMTMzNy4yMTUpIj4NCgk8ZyBpZD0iR3J1cG9fMTk3IiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgxMy40OTggMTIpIj4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTg5NCIgY2xhc3M9InN0MiIgZD0iTS00NzAuNS0xMzQxYzAuNCwwLDAuNywwLjMsMC43LDAuN2wwLDB2OC41bDMuMi0zLjJjMC4zLTAuMywwLjgtMC4zLDEsMHMwLjMsMC44LDAsMQ0KCQkJbC00LjQsNC40Yy0wLjMsMC4zLTAuNywwLjMtMSwwbDAsMGwtNC40LTQuNGMtMC4zLTAuMy0wLjMtMC44LDAtMXMwLjgtMC4zLDEsMGwwLDBsMy4yLDMuMnYtOC41DQoJCQlDLTQ3MS4yLTEzNDAuNy00NzAuOS0xMzQxLTQ3MC41LTEzNDFMLTQ3MC41LTEzNDF6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event");

        public new IEnumerable<string> _Collections { get; set; } = new List<string>() { "Mail management", "Email" };
        /// <summary>
        /// Keyword list attached to this activity alongside its collections.
        /// </summary>
        public new IEnumerable<string> _Tags { get; set; } = new List<string>() { "e-mail", "save", "attachment", "attachments", "eml", "saveattachmentsoremlfromanemail" };
    }

    /// <summary>
    /// Static factory for the save-attachment templates and their editor grouping; each call builds
    /// new collections, so every caller gets its own copy to add into its lists.
    /// </summary>
    public class SaveAttachmentIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // MailVariable accepts a variable or structure, and its validation object receives
            // true as its first argument and no lists. DownloadPathAttachment accepts a path,
            // variable or structure, and its validation lists _folderPath. These two names are the
            // keys that LoadValuesFromJson and the groups below look up.
            List<ParameterTemplate> _parameters = new()
            {
                new ParameterTemplateVariable(
                    "MailVariable",
                    InputTypes.VariableOrStructure,
                    null,
                    "Indique nombre de la variable de Email",
                    "Mail",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)
                        ),
                new ParameterTemplateEmbeddedVariable(
                    "DownloadPathAttachment",
                    InputTypes.PathOrVariableOrStructure,
                    null,
                    "",
                    parentEvent,
                    new ParameterValidationParameters(false, false, null, new List<string>() { "_folderPath" }, null, null, null, null, null, null, null, null)
                    ),
            };

            parameters.AddRange(_parameters);
            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            // Groups refer to parameters by name only, so each leaf's first argument must equal a
            // template name from Parameters; renaming one side alone breaks the link.
            ParameterGroup entryData = new ParameterGroup("Entry Data", true)
            {
                ParameterLeaves = {
                    new("MailVariable", "Mail Variable", "Variable where the value is stored", true, true),
                }
            };

            // The download path sits in the output group, while the mail variable is the only
            // input.
            ParameterGroup outputData = new ParameterGroup("Output Data", true)
            {
                ParameterLeaves = {
                    new("DownloadPathAttachment", "Download Path Attachment", "Download Path of the attachment", true, true),
                }
            };

            // Entry Data is added before Output Data, and the groups stay in the collection in
            // that order.
            groups.Add( entryData );
            groups.Add( outputData );

            return groups;
        }
    }
}
