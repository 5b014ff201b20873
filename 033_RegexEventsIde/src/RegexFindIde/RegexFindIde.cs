/*
 * Defines how the regex find activity appears in the editor and how its settings are loaded. It
 * sets the activity's display identity, collection and tags. Its parameters are filled in one of
 * two ways: built from the parameter definitions in RegexFindIdeParameters, or read from a saved
 * activity's JSON. On the JSON path, the base class is loaded first, then the JSON is mapped to
 * RegexFindParameters and copied field by field into EventParameters.
 */
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using IDELibrary.Store;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Sections;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using RegexEvents.RegexFind;
using KeyEventArgs = Microsoft.AspNetCore.Components.Web.KeyboardEventArgs;
using System.Text.RegularExpressions;

namespace RegexEventsIde.RegexFindIde
{
    public class RegexFindIde : ParentEventIde
    {
        /// <summary>
        /// Identity passed to the base event machinery: an internal key, a display label, an inline
        /// image, a package name and a kind.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } =
        new InternalEventParameters(
            "RegexFind",
            "[Regex] Find",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1saW5lam9pbjpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yOSwzOC42Ii8+DQo8Zz4NCgk8Zz4NCgkJPHBhdGggY2xhc3M9InN0MCIgZD0iTTE2LjUsMTIuNWwyLjEsMi45bC0xLDAuOGwtMS45LTMuMWwtMS45LDMuMWwtMS0wLjhsMi4xLTIuOWwtMy4xLTAuOGwwLjQtMS4ybDMuMSwxLjJsLTAuMi0zLjVoMS4zbC0wLjIsMy41DQoJCQlsMy4xLTEuMmwwLjQsMS4yTDE2LjUsMTIuNXoiLz4NCgk8L2c+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0xMC41LDIxLjNjLTAuNCwwLTAuNi0wLjItMS0wLjRjLTAuNC0wLjItMC40LTAuNi0wLjQtMWMwLTAuNCwwLjItMC44LDAuNC0xYzAuMi0wLjIsMC42LTAuNCwxLTAuNA0KCQkJYzAuMiwwLDAuNCwwLDAuNiwwLjJjMC4yLDAsMC40LDAuMiwwLjQsMC4yYzAsMC4yLDAuMiwwLjQsMC4yLDAuNmMwLDAuMiwwLjIsMC40LDAuMiwwLjZzMCwwLjQtMC4yLDAuNnMtMC4yLDAuNC0wLjIsMC40DQoJCQljLTAuMiwwLjItMC4yLDAuMi0wLjQsMC4yUzEwLjcsMjEuMywxMC41LDIxLjN6Ii8+DQoJPC9nPg0KPC9nPg0KPGcgaWQ9InNlYXJjaCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTIuOTQ2IC0yLjk0NikiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0NzAiIGNsYXNzPSJzdDIiIGQ9Ik0zNS41LDM0LjRsLTguNy04LjdjNC40LTUuNCwzLjgtMTMuNS0xLjUtMTcuOVMxMS45LDQsNy40LDkuNFMzLjYsMjIuOCw5LDI3LjMNCgkJYzQuNiwzLjgsMTEuNSwzLjgsMTYuMSwwbDguNyw4LjdMMzUuNSwzNC40eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event");

        /// <summary>
        /// These collection and tag lists are plain data on this class and are not read anywhere in
        /// it.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Regex" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
          "find", "regular", "expression", "regularexpression", "regular"
        };

        #region PARAMETERS
        /// <summary>
        /// Runs the base loading first, so common activity data is applied before the
        /// regex-specific values are copied in.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // ActivityParameters holds the stored JSON, which is deserialized straight into
            // RegexFindParameters.
            RegexFindParameters p = Parser.JsonActivityParser.MapJsonToClass<RegexFindParameters>(activity.ActivityParameters);
            LoadValuesFromJson(p);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The base call is always given true here, whatever dualOut the caller passes, so the
            // activity has two outgoing paths.
            base.LoadActivityParametersDefault(true);
            // Adds the flow parameters before the regex-specific ones, so those come later in
            // EventParameters.
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(RegexFindIdeParameters.Parameters(this));
            ParameterGroups.AddRange(RegexFindIdeParameters.Groups());
            // Replaces any existing advanced edit button with the one from RegexFindIdeParameters.
            AdvancedEditButton = RegexFindIdeParameters.AdvancedEditButton();
        }
        /// <summary>
        /// Looks up each EventParameters entry by string key, so every key must match a name
        /// registered by the parameter definitions.
        /// </summary>
        private void LoadValuesFromJson(RegexFindParameters parameters)
        {
            // IdNextActivityTrue and IdNextActivityFalse store the targets of the two outgoing
            // paths set up by the default loading.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["RegularExpression"].UpdateValue(parameters.RegularExpression);
            EventParameters["Group"].UpdateValue(parameters.Group);
            EventParameters["MatchNumber"].UpdateValue(parameters.MatchNumber);
            EventParameters["Text"].UpdateValue(parameters.Text);
            EventParameters["OutputVariable"].UpdateValue(parameters.OutputVariable);
            EventParameters["RegexOutputVariable"].UpdateValue(parameters.RegexOutputVariable);
            // Patterns, StartOfString, EndOfString and IgnoreCase are copied the same way as the
            // other fields; nothing here checks or combines them.
            EventParameters["Patterns"].UpdateValue(parameters.Patterns);
            EventParameters["StartOfString"].UpdateValue(parameters.StartOfString);
            EventParameters["EndOfString"].UpdateValue(parameters.EndOfString);
            EventParameters["IgnoreCase"].UpdateValue(parameters.IgnoreCase);
        }
        #endregion
    }
}
