/*
 * Defines the editor-side GetEml event, which reads an email from a mail variable and saves it as
 * an eml file in a chosen folder. LoadActivityParametersDefault builds the parameter list: base
 * defaults first, then flow parameters, then the templates and groups from GetEmlIdeParameters.
 * LoadActivityParametersFromJson runs the base load, maps the stored JSON onto GetEmlParameters,
 * and writes each value into EventParameters by name. That lookup only works if every key was
 * registered before the load.
 */
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Parameters;
using EventAuxiliaries;
using EmailEvents.GetEml;
using static Parser.JsonActivityParser;
using CompoundDataModels.Interfaces;

namespace EmailEventsIde.GetEmlIde
{
    public class GetEmlIde : ParentEventIde
    {
        /// <summary>
        /// Rebuilds the editor state of a saved activity. The base load runs first, then the
        /// event's own fields are decoded from activity.ActivityParameters and copied in.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            GetEmlParameters decodedParameters = MapJsonToClass<GetEmlParameters>(activity.ActivityParameters);
            LoadValuesFromJson(decodedParameters);
        }

        /// <summary>
        /// The dualOut argument is not passed on, so the base call always runs with its own
        /// default.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault();
            // Order matters: flow parameters come after the base defaults, and this event's
            // templates and groups are appended last to the same collections.
            LoadActivityFlowParametersDefault();
            EventParameters.AddRange(GetEmlIdeParameters.Parameters(this));
            ParameterGroups.AddRange(GetEmlIdeParameters.Groups());
        }

        /// <summary>
        /// Copies each decoded field into the EventParameters entry with the same name. A key
        /// missing from EventParameters makes its lookup fail, so these names must stay in step
        /// with the registered templates.
        /// </summary>
        private void LoadValuesFromJson(GetEmlParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["MailVariable"].UpdateValue(parameters.MailVariable);
            EventParameters["DownloadPathEml"].UpdateValue(parameters.DownloadPathEml);

        }

        /********************************************************************************/

        public InternalEventParameters _InternalParameters { get; set; } = new(
            nameof(GetEml), "[Mail] Save eml from an email", 
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC41O30NCgkuc3Qxe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qye2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTt9DQo8L3N0eWxlPg0KPGcgaWQ9ImVudmlhbmRvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgwLjM3NSAtMzIuMTMyKSI+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTQ4LjgsNDZIMzguNmMwLjEsMC42LDAuMSwxLjMsMC4xLDEuOWgxMC4xYzAuOSwwLDEuNiwwLjgsMS42LDEuN3YzLjVMMjYuMSw3MC4zTDEuOSw1My4xdi0zLjUNCgkJYzAtMC44LDAuNi0xLjYsMS42LTEuN2gxMWMtMC4yLTAuNi0wLjMtMS4zLTAuMy0xLjlIMy41Yy0xLjksMC4xLTMuNSwxLjgtMy40LDMuOHYyOS40QzAsODEsMS41LDgyLjcsMy41LDgyLjloNDUuMw0KCQljMS45LTAuMSwzLjUtMS44LDMuNC0zLjhWNDkuNkM1Mi4xLDQ3LjYsNTAuNyw0Niw0OC44LDQ2eiBNNTAuMiw1NS40djE3LjdsLTEyLjMtOC45TDUwLjIsNTUuNHogTTEuOSw1NS41bDEyLjMsOC44bC0xMi4zLDlWNTUuNXoNCgkJIE01MC4zLDc5LjFjLTAuMSwwLjktMC44LDEuNy0xLjYsMS43SDMuNWMtMC45LDAtMS42LTAuOC0xLjYtMS43di0zLjVsMTQtMTAuMWw5LjcsN2MwLjMsMC4zLDAuNiwwLjMsMSwwbDkuNy03bDE0LDEwLjFWNzkuMXoiLz4NCjwvZz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjI2LjUiIGN5PSIxNCIgcj0iMTIuMiIvPg0KPGcgaWQ9ImFycm93LWRvd24tc2hvcnQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDQ4My40OTggMTMzNy4yMTUpIj4NCgk8ZyBpZD0iR3J1cG9fMTk3IiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgxMy40OTggMTIpIj4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTg5NCIgY2xhc3M9InN0MiIgZD0iTS00NzAuNS0xMzQxYzAuNCwwLDAuNywwLjMsMC43LDAuN2wwLDB2OC41bDMuMi0zLjJjMC4zLTAuMywwLjgtMC4zLDEsMHMwLjMsMC44LDAsMQ0KCQkJbC00LjQsNC40Yy0wLjMsMC4zLTAuNywwLjMtMSwwbDAsMGwtNC40LTQuNGMtMC4zLTAuMy0wLjMtMC44LDAtMXMwLjgtMC4zLDEsMGwwLDBsMy4yLDMuMnYtOC41DQoJCQlDLTQ3MS4yLTEzNDAuNy00NzAuOS0xMzQxLTQ3MC41LTEzNDFMLTQ3MC41LTEzNDF6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage", "Event");

        /// <summary>
        /// Collections the event is listed under.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Mail management", "Email"};
        /// <summary>
        /// Search tags for the event. The last tag is the display title in lower case with spaces
        /// and brackets removed.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() {  "e-mail","save", "eml", "saveemlfromanemail"};
    }

}
