/*
 * Defines the designer step that sends an Exchange email and converts its settings both ways.
 * LoadActivityParametersDefault fills EventParameters and ParameterGroups with base, flow and
 * step-specific entries. LoadActivityParametersFromJson lets the base restore shared state, maps
 * the stored ActivityParameters JSON to ExchangeEmailSendParameters, and writes each value into
 * the EventParameters entry of the same name. GetBaseActivityFromParameters works the other way:
 * common pairs become the activity header, and the remaining pairs are serialized into
 * ActivityParameters. Both directions use the same parameter names, and both copy the FilePaths of
 * AttachmentPath's WinExplorerType by hand.
 */
using CompoundDataModels.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using DataModels.Parameters;
using EventAuxiliaries;
using ExchangeEmailEvents.Send;
using IDELibrary;
using DataModels;

namespace ExchangeEmailEventsIde.ExchangeSendIde
{

    /// <summary>
    /// Holds no state of its own apart from the three property initializers. Everything it edits
    /// lives in the inherited EventParameters, ParameterGroups, Debug and VisualParameters.
    /// </summary>
    public class ExchangeSendIde : ParentEventIde
    {
        ///****************************************************
        /// Mandatory methods and properties
        /// 
        #region MANDATORY METHODS

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
        {
            // The base call runs first so shared state is restored before LoadValuesFromJson
            // writes into EventParameters.
            base.LoadActivityParametersFromJson(activity, variables, activities);

            // The cast to ExchangeEmailSendParameters fails at runtime if the mapper returns an
            // object of another type.
            var parameters = (ExchangeEmailSendParameters)Parser.JsonActivityParser.MapJsonToClass<ExchangeEmailSendParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not forwarded; literal true values are passed to both base
            // calls.
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true,true);
            // Step parameters and groups are appended after the entries the two base calls
            // created, so they come after those entries in the lists.
            EventParameters.AddRange(ExchangeSendIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ExchangeSendIdeParameters.Groups());
        }

        /// <summary>
        /// Create a base activity from Microsoft Exchange event parameters
        /// </summary> 
        public override BaseActivity GetBaseActivityFromParameters()
        {
            // internalParameters feeds the activity header through GetBaseActivity, while
            // activityParameters ends up as the JSON string in ActivityParameters.
            var internalParameters = new List<KeyValuePair<string, object>>();
            var activityParameters = new List<KeyValuePair<string, object>>();

            #region COMMON PARAMETERS

            // Common pairs are taken from the base InternalParameters together with the "Common"
            // group, so those names must not be added again to activityParameters.
            internalParameters.AddRange(ActivitySerializer.GetCommonParameterPairs(InternalParameters, EventParameters, ParameterGroups));

            #endregion COMMON PARAMETERS

            // AttachmentPath is stored as its FilePaths value, not as the WinExplorerType object.
            // The cast throws if ParameterData holds any other type, and a null ParameterData
            // fails when FilePaths is read.
            var AttachmentPath = new KeyValuePair<string, object>("AttachmentPath", ((DataModels.WinExplorerType)EventParameters["AttachmentPath"].ParameterData).FilePaths);
            activityParameters.Add(AttachmentPath);

            // A parameter is kept only if no leaf of the "Common" group has the same name. For
            // example, "Subject" passes, while a name listed under "Common" is left to the common
            // pairs. ParameterGroups must contain a "Common" entry for this query to run.
            foreach (var parameter in EventParameters.Where(p => !ParameterGroups["Common"].ParameterLeaves.Any(l => l.ParameterName.Equals(p.ParameterName))))
            {
                // File-or-folder parameters are skipped because AttachmentPath was already added
                // above as plain paths. Any other parameter of this type is also left out of the
                // JSON. The type is compared by its text form.
                if (parameter.ParameterType.ToString() == "WindowsExplorerFileOrFolder")
                    continue;
                // The ParameterData object is added as it is, so the serializer decides how each
                // value type is written.
                activityParameters.Add(new KeyValuePair<string, object>(parameter.ParameterName, parameter.ParameterData));
            }

            // Serialization happens only after every step pair is collected, so the JSON holds
            // AttachmentPath first, then the rest in EventParameters order.
            var serializedParameters = ActivitySerializer.ActivityParametersToJsonFormat(activityParameters);

            // The header fields come from internalParameters, and Debug, VisualParameters and the
            // serialized JSON are then copied from this component's state onto the new activity.
            var activity = ActivitySerializer.GetBaseActivity(internalParameters);
            activity.DebugParameters = Debug;
            activity.VisualParameters = VisualParameters;
            activity.ActivityParameters = serializedParameters;

            return activity;
        }

        /// <summary>
        /// Gives the step identifier "ExchangeEmailSend", the display label "[Exchange] Send
        /// email", an inline image data URI as the icon, and the values "BasicPackage" and "Event".
        /// The property initializer sets these once for each instance.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ExchangeEmailSend",
                                                                   "[Exchange] Send email",
                                                                   "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO30NCgkuc3Qze2ZpbGw6IzJGN0JCRTt9DQoJLnN0NHtmaWxsOiNGRkZGRkY7fQ0KPC9zdHlsZT4NCjxnPg0KCTxjaXJjbGUgY2xhc3M9InN0MCIgY3g9IjI2LjUiIGN5PSIzNS43IiByPSIxMi4yIi8+DQoJPGcgaWQ9InNlbmRfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0xLjUgLTQuNTAxKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE3MjJfMV8iIGNsYXNzPSJzdDEiIGQ9Ik0zNC4xLDMzLjdMMzQuMSwzMy43bC0xNCw0LjVjLTAuMiwwLjEtMC40LDAuMy0wLjUsMC41Yy0wLjEsMC4zLDAsMC41LDAuMiwwLjdsMi4zLDIuNw0KCQkJYzAuMiwwLjMsMC42LDAuNCwxLDAuMmw2LjUtMy44YzAuMSwwLDAuMSwwLDAuMiwwdjAuMWwtNC44LDZjLTAuMiwwLjMtMC4yLDAuNywwLDFsMi4zLDIuN2MwLjIsMC4yLDAuNCwwLjMsMC43LDAuMw0KCQkJYzAuMSwwLDAuMy0wLjEsMC40LTAuMmMwLjEtMC4xLDAuMS0wLjIsMC4yLTAuMmw2LjctMTMuMWwwLDBjMC4zLTAuNSwwLTEuMS0wLjUtMS40QzM0LjYsMzMuNiwzNC40LDMzLjYsMzQuMSwzMy43eiIvPg0KCTwvZz4NCjwvZz4NCjxnIGlkPSJfeDMxXzhfUmVhZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTkuNzg5IC01LjIzKSI+DQoJPGcgaWQ9IkdydXBvXzE2NiIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTAuMjk5IDUuODgzKSI+DQoJCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik00NiwxMi43Yy0wLjQtMC4yLTAuOS0wLjEtMS4xLDAuMmMtMC4yLDAuNC0wLjEsMC45LDAuMSwxLjFsNC4zLDMuOWwtMy43LDIuOWMwLTIuNC0wLjEtMTIuMy0wLjEtMTYuNw0KCQkJYzAtMi4yLTEuOS00LjEtNC4xLTQuMUMyLjcsMCwyOS43LDAsMTAsMC4xQzguMSwwLDYuMiwxLjgsNi4yLDQuMWMwLDAuMSwwLjEsMTMuMiwwLjEsMTYuN0MzLjksMTksMy45LDE5LDIuNSwxNy45bDQuMi0zLjQNCgkJCWMwLjQtMC4yLDAuNS0wLjcsMC4xLTEuMWMtMC4yLTAuNC0wLjctMC41LTEuMS0wLjFjLTEuMSwwLjktMy42LDMuMi00LjgsNGMtMC4yLDAuMS0wLjUsMC41LTAuNCwwLjl2MjdjMCwzLjcsMyw2LjcsNi43LDYuN2gzNy42DQoJCQljMy43LDAsNi43LTMsNi43LTYuN2MwLTAuMSwwLTI3LjksMC0yNy42QzUxLjQsMTcuMyw0OC44LDE0LjcsNDYsMTIuN3ogTTUwLjIsNDUuMmMwLDIuOS0yLjYsNS4xLTUuNCw1LjJINy4yDQoJCQlDNC40LDUwLjQsMiw0OCwyLDQ1LjJWMTkuNmMwLjEsMCw2LjQsNC44LDEyLjQsOS4zYzAuMS0wLjUsMC40LTEuMSwwLjctMS41QzExLjEsMjQuMyw5LDIyLjgsOCwyMkM3LjksOS4xLDcuOCw0LjMsNy44LDQuMQ0KCQkJYzAtMS40LDEuMS0yLjUsMi41LTIuNWMzLjYsMCwzMS41LTAuMSwzMS40LTAuMWMxLjQsMCwyLjUsMS4xLDIuNSwyLjVjMCw1LjMsMC4xLDE2LjMsMC4xLDE3LjljLTMsMi4zLTUuMyw0LTcuMSw1LjQNCgkJCWMwLjMsMC41LDAuNSwxLjEsMC42LDEuNmMzLjItMi40LDcuMi01LjUsMTIuNC05LjRMNTAuMiw0NS4yTDUwLjIsNDUuMnoiLz4NCgk8L2c+DQo8L2c+DQo8Zz4NCgk8ZyBpZD0ibWljcm9zb2Z0ZXhjaGFuZ2VfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDAgLTAuNTgpIj4NCgkJPHBhdGggY2xhc3M9InN0MyIgZD0iTTM0LjEsMTMuOWMtMC41LTAuNC0xLTAuNy0xLjYtMWMtMC4yLTAuMS0wLjUtMC4zLTAuNy0wLjRsMCwwYzAsMC0wLjEsMC0wLjEsMC4xbC0wLjEsMC4xdjAuMWwyLDEuOWwwLjUsMC41DQoJCQljMC4yLDAuMiwwLjMsMC4zLDAuNSwwLjVsMC4xLDAuMWMwLDAuMSwwLDAuMSwwLDAuMnYxLjNjMCwwLjEtMC4xLDAuMi0wLjIsMC4yaC0xLjhjLTAuMSwwLTAuMiwwLTAuMi0wLjENCgkJCWMtMC4yLTAuMS0wLjMtMC4zLTAuNS0wLjVjLTAuMS0wLjEtMC4xLTAuMS0wLjItMC4xYzAsMC0wLjEsMC0wLjEsMC4xYy0wLjEsMC4yLTAuMywwLjQtMC40LDAuNWMwLDAuMS0wLjEsMC4xLTAuMSwwLjJ2MC4xDQoJCQljMC40LDAuMywwLjgsMC43LDEuMiwxLjFjMC4xLDAuMSwwLjIsMC4yLDAuMywwLjJoM2wwLDBjMC4yLDAsMC4zLTAuMiwwLjMtMC40di0yLjljLTAuMS0wLjMtMC4yLTAuNS0wLjQtMC42DQoJCQlDMzUuMSwxNC43LDM0LjYsMTQuMywzNC4xLDEzLjl6Ii8+DQoJCTxwYXRoIGNsYXNzPSJzdDMiIGQ9Ik0zNi44LDUuOEwzNi44LDUuOEgyOFY1LjVsMCwwYy0wLjIsMC4yLTAuNCwwLjQtMC43LDAuNkMyNy43LDYuOCwyOCw3LjcsMjgsOC41djAuMXYwLjFoMC41DQoJCQljMC4xLDAsMC4yLDAsMC4yLDAuMUMyOC45LDksMjksOS4yLDI5LjIsOS4zYzAuMSwwLjEsMC4xLDAuMSwwLjIsMC4xYzAsMCwwLjEsMCwwLjEtMC4xYzAuMS0wLjIsMC4zLTAuNCwwLjQtMC41DQoJCQljMC0wLjEsMC4xLTAuMSwwLjEtMC4yYzAsMC0wLjEtMC4xLTAuMi0wLjJjLTAuMi0wLjItMC41LTAuNS0wLjgtMC43Yy0wLjEtMC4xLTAuMy0wLjItMC40LTAuM2MtMC4xLDAtMC4xLDAtMC4yLDBIMjhWNi41aDguOA0KCQkJdjEzLjJIMjhWMTloMC4zYzAuMSwwLDAuMiwwLDAuMi0wLjFjMC4xLDAsMC4yLTAuMSwwLjItMC4yYzAuMS0wLjEsMC4yLTAuMiwwLjMtMC40YzAuNC0wLjQsMC43LTAuOSwxLjEtMS40DQoJCQljMC41LTAuNywwLjktMS40LDEuMy0yLjFjMCwwLDAtMC4xLDAuMS0wLjJjMC0wLjEsMC0wLjEtMC4xLTAuMWwtMC4xLTAuMWgtMC4xYy0wLjQsMC40LTIuMSwyLjEtMi40LDIuNQ0KCQkJYy0wLjIsMC4yLTAuMywwLjMtMC41LDAuNWMwLDAtMC4xLDAuMS0wLjIsMC4xcy0wLjEsMC0wLjIsMFYxM2MwLjMsMC4yLDAuOCwwLjUsMS4xLDAuNmMwLjEsMCwwLjEsMC4xLDAuMiwwLjFjMCwwLDAuMSwwLDAuMS0wLjENCgkJCWwwLjEtMC4xdi0wLjFMMjgsMTEuOXYtM2MwLDAuOC0wLjMsMS41LTAuNywyLjJjMC4yLDEuMi0wLjEsMi40LTAuNywzLjRjMC40LDEsMC40LDIuMiwwLjEsMy4zYzAsMC4xLTAuMSwwLjItMC4xLDAuMw0KCQkJYzAuMSwwLjQsMC4yLDAuOSwwLjMsMS4zYzAuNCwwLjMsMC44LDAuNiwxLjEsMWg4LjhjMC40LDAsMC43LTAuMywwLjctMC43VjYuNUMzNy41LDYuMSwzNy4yLDUuOCwzNi44LDUuOHoiLz4NCgkJPHBhdGggY2xhc3M9InN0MyIgZD0iTTI5LjUsMTEuNWMwLDAsMCwwLjEsMC4xLDAuMWwwLDBsMC4xLDAuMWgwLjFsMS45LTJsMC41LTAuNWMwLjItMC4yLDAuMy0wLjMsMC41LTAuNQ0KCQkJYzAuMS0wLjEsMC4yLTAuMSwwLjMtMC4xaDEuNGMwLjEsMCwwLjIsMC4xLDAuMiwwLjJ2MS44YzAsMC4xLDAsMC4yLTAuMSwwLjJjLTAuMSwwLjItMC4zLDAuMy0wLjUsMC41Yy0wLjEsMC4xLTAuMSwwLjEtMC4xLDAuMg0KCQkJYzAsMCwwLDAuMSwwLjEsMC4xYzAuMiwwLjEsMC40LDAuMywwLjUsMC40YzAuMSwwLjEsMC4yLDAuMSwwLjMsMC4xYzAuMi0wLjIsMC40LTAuNCwwLjUtMC42YzAuMi0wLjIsMC40LTAuNCwwLjUtMC42DQoJCQljMC4xLTAuMSwwLjItMC4yLDAuMi0wLjN2LTNjMCwwLDAsMCwwLTAuMWMwLTAuMi0wLjItMC4zLTAuNC0wLjNoLTIuOWMtMC4yLDAtMC4zLDAuMS0wLjQsMC4yYy0wLjIsMC4xLTAuMywwLjMtMC40LDAuNA0KCQkJYy0wLjQsMC40LTAuNywwLjktMSwxLjNjLTAuMywwLjUtMC42LDAuOS0wLjksMS40Yy0wLjEsMC4yLTAuMywwLjUtMC40LDAuN0MyOS42LDExLjQsMjkuNSwxMS41LDI5LjUsMTEuNXoiLz4NCgk8L2c+DQoJPHJlY3QgeD0iMTUuNyIgeT0iNC44IiBjbGFzcz0ic3QzIiB3aWR0aD0iMTIuNSIgaGVpZ2h0PSIxNS42Ii8+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDQiIGQ9Ik0yNC40LDE2LjVoLTQuOHYtOGg0LjZWMTBoLTIuOHYxLjhIMjR2MS41aC0yLjZ2MS44aDNWMTYuNXoiLz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==",
                                                                   "BasicPackage",
                                                                   "Event");

        ///<summary>
        /// Interface name, that represents a Gizmo IDE Event 
        ///</summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Mail management", "Exchange Email" };

        /// <summary>
        /// Index tags for finding proposes for users on Gizmo, ej: Event, Time, email, Gmail
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "e-mail", "send", "sendexchangeemail", "exchange", "mail", "email" };

        #endregion MANDATORY METHODS

        #region CONSTRUCTORS
        /// <summary>
        /// Does no work itself. The parameter lists stay as the base class leaves them until one of
        /// the Load methods runs.
        /// </summary>
        public ExchangeSendIde()
        {
        }
        #endregion CONSTRUCTORS

        #region PARAMETER HANDLERS

        /// <summary>
        /// Loads the information to the GIU fields according to the JSON file.
        /// </summary>
        void LoadValuesFromJson(ExchangeEmailSendParameters parameters)
        {
            // Each key used here must already exist in EventParameters, so the default parameters
            // must be in place before values are restored into them.
            this.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            this.EventParameters["User"].UpdateValue(parameters.User);
            this.EventParameters["Domain"].UpdateValue(parameters.Domain);
            this.EventParameters["Url"].UpdateValue(parameters.Url);
            this.EventParameters["Password"].UpdateValue(parameters.Password);
            this.EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            this.EventParameters["ExchangeAccount"].UpdateValue(parameters.ExchangeAccount);
            this.EventParameters["To"].UpdateValue(parameters.To);
            this.EventParameters["Subject"].UpdateValue(parameters.Subject);
            this.EventParameters["Body"].UpdateValue(parameters.Body);
            ((DataModels.WinExplorerType)this.EventParameters["AttachmentPath"].ParameterData).FilePaths = parameters.AttachmentPath;
            // CcList and CcoList are restored last. The order of these calls does not matter,
            // because each writes to its own entry.
            this.EventParameters["CcList"].UpdateValue(parameters.CcList);
            this.EventParameters["CcoList"].UpdateValue(parameters.CcoList);
        }

        #endregion PARAMETER HANDLERS
    }
}
