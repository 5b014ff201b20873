/*
 * Designer-side definition, built on ParentEventIde, of the activity that saves a mail's
 * attachments. LoadActivityParametersDefault sets up a new activity: it adds the base parameters
 * and the flow parameters (with dualOut and isSwitch set), then the parameters and groups from
 * ExchangeSaveAttachmentIdeParameters. LoadActivityParametersFromJson restores a saved activity:
 * the base class loads first, then the activity's ActivityParameters are mapped into
 * ExchangeSaveAttachmentParameters and four values are written back into EventParameters by name.
 * Public properties hold display metadata, a collection list and search tags.
 */
using DataModels;
using Parser;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using System.Collections.Generic;
using EventAuxiliaries;
using CompoundDataModels.Parameters;
using ExchangeEmailEvents.ExchangeSaveAttachment;

namespace ExchangeEmailEventsIde.ExchangeSaveAttachmentIde
{
    /// <summary>
    /// Overrides only the two loading hooks. EventParameters and ParameterGroups come from
    /// ParentEventIde.
    /// </summary>
    public class ExchangeSaveAttachmentIde : ParentEventIde
    {
        /// <summary>
        /// typeName "ExchangeSaveAttachment" matches the namespace whose
        /// ExchangeSaveAttachmentParameters class is read back in LoadActivityParametersFromJson.
        /// friendlyName is the title text. icon is an inline SVG given as a base64 data URI, so the
        /// image is carried in the string itself. packageName and type classify the activity.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
           name: "ExchangeSaveAttachment",
           displayName: "[Exchange] Save attachment from email",
           icon: "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qxe2ZpbGw6IzJGN0JCRTt9DQoJLnN0MntmaWxsOiNGRkZGRkY7fQ0KCS5zdDN7ZmlsbDojMzI0QTVFO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDowLjc1O30NCgkuc3Q0e2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7fQ0KPC9zdHlsZT4NCjxjaXJjbGUgY2xhc3M9InN0MCIgY3g9IjI2LjUiIGN5PSIzNS43IiByPSIxMi4yIi8+DQo8Zz4NCgk8ZyBpZD0ibWljcm9zb2Z0ZXhjaGFuZ2VfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDAgLTAuNTgpIj4NCgkJPHBhdGggY2xhc3M9InN0MSIgZD0iTTM0LjEsMTMuOWMtMC41LTAuNC0xLTAuNy0xLjYtMWMtMC4yLTAuMS0wLjUtMC4zLTAuNy0wLjRsMCwwYzAsMC0wLjEsMC0wLjEsMC4xbC0wLjEsMC4xdjAuMWwyLDEuOWwwLjUsMC41DQoJCQljMC4yLDAuMiwwLjMsMC4zLDAuNSwwLjVsMC4xLDAuMWMwLDAuMSwwLDAuMSwwLDAuMnYxLjNjMCwwLjEtMC4xLDAuMi0wLjIsMC4yaC0xLjhjLTAuMSwwLTAuMiwwLTAuMi0wLjENCgkJCWMtMC4yLTAuMS0wLjMtMC4zLTAuNS0wLjVjLTAuMS0wLjEtMC4xLTAuMS0wLjItMC4xYzAsMC0wLjEsMC0wLjEsMC4xYy0wLjEsMC4yLTAuMywwLjQtMC40LDAuNWMwLDAuMS0wLjEsMC4xLTAuMSwwLjJ2MC4xDQoJCQljMC40LDAuMywwLjgsMC43LDEuMiwxLjFjMC4xLDAuMSwwLjIsMC4yLDAuMywwLjJoM2wwLDBjMC4yLDAsMC4zLTAuMiwwLjMtMC40di0yLjljLTAuMS0wLjMtMC4yLTAuNS0wLjQtMC42DQoJCQlDMzUuMSwxNC43LDM0LjYsMTQuMywzNC4xLDEzLjl6Ii8+DQoJCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0zNi44LDUuOEwzNi44LDUuOEgyOFY1LjVsMCwwYy0wLjIsMC4yLTAuNCwwLjQtMC43LDAuNkMyNy43LDYuOCwyOCw3LjcsMjgsOC41djAuMXYwLjFoMC41DQoJCQljMC4xLDAsMC4yLDAsMC4yLDAuMUMyOC45LDksMjksOS4yLDI5LjIsOS4zYzAuMSwwLjEsMC4xLDAuMSwwLjIsMC4xYzAsMCwwLjEsMCwwLjEtMC4xYzAuMS0wLjIsMC4zLTAuNCwwLjQtMC41DQoJCQljMC0wLjEsMC4xLTAuMSwwLjEtMC4yYzAsMC0wLjEtMC4xLTAuMi0wLjJjLTAuMi0wLjItMC41LTAuNS0wLjgtMC43Yy0wLjEtMC4xLTAuMy0wLjItMC40LTAuM2MtMC4xLDAtMC4xLDAtMC4yLDBIMjhWNi41aDguOA0KCQkJdjEzLjJIMjhWMTloMC4zYzAuMSwwLDAuMiwwLDAuMi0wLjFjMC4xLDAsMC4yLTAuMSwwLjItMC4yYzAuMS0wLjEsMC4yLTAuMiwwLjMtMC40YzAuNC0wLjQsMC43LTAuOSwxLjEtMS40DQoJCQljMC41LTAuNywwLjktMS40LDEuMy0yLjFjMCwwLDAtMC4xLDAuMS0wLjJjMC0wLjEsMC0wLjEtMC4xLTAuMWwtMC4xLTAuMWgtMC4xYy0wLjQsMC40LTIuMSwyLjEtMi40LDIuNQ0KCQkJYy0wLjIsMC4yLTAuMywwLjMtMC41LDAuNWMwLDAtMC4xLDAuMS0wLjIsMC4xcy0wLjEsMC0wLjIsMFYxM2MwLjMsMC4yLDAuOCwwLjUsMS4xLDAuNmMwLjEsMCwwLjEsMC4xLDAuMiwwLjFjMCwwLDAuMSwwLDAuMS0wLjENCgkJCWwwLjEtMC4xdi0wLjFMMjgsMTEuOXYtM2MwLDAuOC0wLjMsMS41LTAuNywyLjJjMC4yLDEuMi0wLjEsMi40LTAuNywzLjRjMC40LDEsMC40LDIuMiwwLjEsMy4zYzAsMC4xLTAuMSwwLjItMC4xLDAuMw0KCQkJYzAuMSwwLjQsMC4yLDAuOSwwLjMsMS4zYzAuNCwwLjMsMC44LDAuNiwxLjEsMWg4LjhjMC40LDAsMC43LTAuMywwLjctMC43VjYuNUMzNy41LDYuMSwzNy4yLDUuOCwzNi44LDUuOHoiLz4NCgkJPHBhdGggY2xhc3M9InN0MSIgZD0iTTI5LjUsMTEuNWMwLDAsMCwwLjEsMC4xLDAuMWwwLDBsMC4xLDAuMWgwLjFsMS45LTJsMC41LTAuNWMwLjItMC4yLDAuMy0wLjMsMC41LTAuNQ0KCQkJYzAuMS0wLjEsMC4yLTAuMSwwLjMtMC4xaDEuNGMwLjEsMCwwLjIsMC4xLDAuMiwwLjJ2MS44YzAsMC4xLDAsMC4yLTAuMSwwLjJjLTAuMSwwLjItMC4zLDAuMy0wLjUsMC41Yy0wLjEsMC4xLTAuMSwwLjEtMC4xLDAuMg0KCQkJYzAsMCwwLDAuMSwwLjEsMC4xYzAuMiwwLjEsMC40LDAuMywwLjUsMC40YzAuMSwwLjEsMC4yLDAuMSwwLjMsMC4xYzAuMi0wLjIsMC40LTAuNCwwLjUtMC42YzAuMi0wLjIsMC40LTAuNCwwLjUtMC42DQoJCQljMC4xLTAuMSwwLjItMC4yLDAuMi0wLjN2LTNjMCwwLDAsMCwwLTAuMWMwLTAuMi0wLjItMC4zLTAuNC0wLjNoLTIuOWMtMC4yLDAtMC4zLDAuMS0wLjQsMC4yYy0wLjIsMC4xLTAuMywwLjMtMC40LDAuNA0KCQkJYy0wLjQsMC40LTAuNywwLjktMSwxLjNjLTAuMywwLjUtMC42LDAuOS0wLjksMS40Yy0wLjEsMC4yLTAuMywwLjUtMC40LDAuN0MyOS42LDExLjQsMjkuNSwxMS41LDI5LjUsMTEuNXoiLz4NCgk8L2c+DQoJPHJlY3QgeD0iMTUuNyIgeT0iNC44IiBjbGFzcz0ic3QxIiB3aWR0aD0iMTIuNSIgaGVpZ2h0PSIxNS42Ii8+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0yNC40LDE2LjVoLTQuOHYtOGg0LjZWMTBoLTIuOHYxLjhIMjR2MS41aC0yLjZ2MS44aDNWMTYuNXoiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0iYXJyb3ctZG93bi1zaG9ydCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoNDgzLjQ5OCAxMzM3LjIxNSkiPg0KCTxnIGlkPSJHcnVwb18xOTciIHRyYW5zZm9ybT0idHJhbnNsYXRlKDEzLjQ5OCAxMikiPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xODk0IiBjbGFzcz0ic3QzIiBkPSJNLTQ3MC41LTEzMTkuM2MwLjQsMCwwLjcsMC4zLDAuNywwLjdsMCwwdjguNWwzLjItMy4yYzAuMy0wLjMsMC44LTAuMywxLDBzMC4zLDAuOCwwLDENCgkJCWwtNC40LDQuNGMtMC4zLDAuMy0wLjcsMC4zLTEsMGwwLDBsLTQuNC00LjRjLTAuMy0wLjMtMC4zLTAuOCwwLTFzMC44LTAuMywxLDBsMCwwbDMuMiwzLjJ2LTguNQ0KCQkJQy00NzEuMi0xMzE5LTQ3MC45LTEzMTkuMy00NzAuNS0xMzE5LjNMLTQ3MC41LTEzMTkuM3oiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0iX3gzMV84X1JlYWQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC05Ljc4OSAtNS4yMykiPg0KCTxnIGlkPSJHcnVwb18xNjYiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDEwLjI5OSA1Ljg4MykiPg0KCQk8cGF0aCBjbGFzcz0ic3Q0IiBkPSJNNDYsMTIuN2MtMC40LTAuMi0wLjktMC4xLTEuMSwwLjJjLTAuMiwwLjQtMC4xLDAuOSwwLjEsMS4xbDQuMywzLjlsLTMuNywyLjljMC0yLjQtMC4xLTEyLjMtMC4xLTE2LjcNCgkJCWMwLTIuMi0xLjktNC4xLTQuMS00LjFDMi43LDAsMjkuNywwLDEwLDAuMUM4LjEsMCw2LjIsMS44LDYuMiw0LjFjMCwwLjEsMC4xLDEzLjIsMC4xLDE2LjdDMy45LDE5LDMuOSwxOSwyLjUsMTcuOWw0LjItMy40DQoJCQljMC40LTAuMiwwLjUtMC43LDAuMS0xLjFjLTAuMi0wLjQtMC43LTAuNS0xLjEtMC4xYy0xLjEsMC45LTMuNiwzLjItNC44LDRjLTAuMiwwLjEtMC41LDAuNS0wLjQsMC45djI3YzAsMy43LDMsNi43LDYuNyw2LjdoMzcuNg0KCQkJYzMuNywwLDYuNy0zLDYuNy02LjdjMC0wLjEsMC0yNy45LDAtMjcuNkM1MS40LDE3LjMsNDguOCwxNC43LDQ2LDEyLjd6IE01MC4yLDQ1LjJjMCwyLjktMi42LDUuMS01LjQsNS4ySDcuMg0KCQkJQzQuNCw1MC40LDIsNDgsMiw0NS4yVjE5LjZjMC4xLDAsNi40LDQuOCwxMi40LDkuM2MwLjEtMC41LDAuNC0xLjEsMC43LTEuNUMxMS4xLDI0LjMsOSwyMi44LDgsMjJDNy45LDkuMSw3LjgsNC4zLDcuOCw0LjENCgkJCWMwLTEuNCwxLjEtMi41LDIuNS0yLjVjMy42LDAsMzEuNS0wLjEsMzEuNC0wLjFjMS40LDAsMi41LDEuMSwyLjUsMi41YzAsNS4zLDAuMSwxNi4zLDAuMSwxNy45Yy0zLDIuMy01LjMsNC03LjEsNS40DQoJCQljMC4zLDAuNSwwLjUsMS4xLDAuNiwxLjZjMy4yLTIuNCw3LjItNS41LDEyLjQtOS40TDUwLjIsNDUuMkw1MC4yLDQ1LjJ6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=",
           packageName: "BasicPackage",
           type: "Event"
       );

        /// <summary>
        /// The base call runs first with all three arguments. Only after it returns is the JSON in
        /// activity.ActivityParameters mapped to ExchangeSaveAttachmentParameters and passed to
        /// LoadValuesFromJson. The variables and activities lists are used only by the base call.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            var activityParameters = JsonActivityParser.MapJsonToClass<ExchangeSaveAttachmentParameters>(activity.ActivityParameters);
            LoadValuesFromJson(activityParameters);
        }
        /// <summary>
        /// Both base calls receive dualOut: true regardless of the value the caller passes, and the
        /// flow parameters are created as a switch. The event's own parameters and groups are
        /// appended after the base entries, with this instance passed as the parent event.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(dualOut: true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ExchangeSaveAttachmentIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ExchangeSaveAttachmentIdeParameters.Groups());
        }

        /// <summary>
        /// Writes each stored value into the parameter of the same name through UpdateValue. The
        /// lookups use string keys, so all four names must already be present in EventParameters
        /// and must match the names created by the flow defaults and by
        /// ExchangeSaveAttachmentIdeParameters.
        /// </summary>
        private void LoadValuesFromJson(ExchangeSaveAttachmentParameters parameters)
        {
            // Next-activity ids for the true and false branches come first, followed by the
            // event's own fields MailVariable and DownloadPathAttachment.
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            base.EventParameters["MailVariable"].UpdateValue(parameters.MailVariable);
            base.EventParameters["DownloadPathAttachment"].UpdateValue(parameters.DownloadPathAttachment);
        }
        /// <summary>
        /// Names of the collections the activity is listed under.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> _Collections { get; set; } = new System.Collections.Generic.List<string>() { "Mail management", "Exchange Email" };
        /// <summary>
        /// Search tags, all in lowercase. Besides single words they include run-together forms of
        /// the activity's name, such as "saveattachmentsfromanemail".
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> _Tags { get; set; } = new System.Collections.Generic.List<string>()
        { "e-mail",
          "save",
          "attachment",
          "attachments",
          "exchangesaveattachmentsfromanemail",
          "saveattachmentsfromanemail",
          "exchange",
          "mail",
          "email"
          };
    }
}
