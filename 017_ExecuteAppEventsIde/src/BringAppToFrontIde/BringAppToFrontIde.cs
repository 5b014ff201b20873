/*
 * Defines the IDE side of the bring-app-to-front event: it builds the event's default parameter
 * list and groups, fills them from an activity's stored JSON, and exposes catalog metadata. The
 * defaults come from the base class, followed by the template and group supplied by
 * BringAppToFrontIdeParameters. Loading from JSON runs the base load first, then maps the
 * activity's parameters onto BringAppToFrontParameters and copies them into named entries of
 * EventParameters. Those entries are looked up by string key, so the names used in the copy must
 * match the template names.
 */
using System.Collections.Generic;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using ExecuteAppEvents.BringAppToFront;
using EventAuxiliaries;
using CompoundDataModels.Interfaces;
using Parser;

namespace ExecuteAppEventsIde.BringAppToFrontIde
{
    public class BringAppToFrontIde : ParentEventIde
    {
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);

            // Maps the activity's stored parameters onto BringAppToFrontParameters. The property
            // names of that type are the same names that key the IDE parameters.
            BringAppToFrontParameters activityParameters =
                JsonActivityParser.MapJsonToClass<BringAppToFrontParameters>(activity.ActivityParameters);

            LoadValuesFromJson(activityParameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            // The VariableName template and its Entry Data group are appended after the base and
            // flow defaults, so they come after those entries in both collections.
            EventParameters.AddRange(BringAppToFrontIdeParameters.Parameters(this));
            ParameterGroups.AddRange(BringAppToFrontIdeParameters.Groups());
        }

        private void LoadValuesFromJson(BringAppToFrontParameters parameters)
        {
            // Entries are found by name. IdNextActivityTrue is set through UpdateValue, while
            // VariableName has its ParameterData assigned directly.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].ParameterData = parameters.VariableName;
        }

        /// <summary>
        /// Catalog metadata: nameof yields the identifier "BringAppToFront", followed by the
        /// display name, an inline SVG data URI and two further labels.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new(
            nameof(ExecuteAppEvents.BringAppToFront.BringAppToFront),
            "Bring app to front",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwh" +
            "LS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBW" +
            "ZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0i" +
            "aHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hs" +
            "aW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM1IDM1IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91" +
            "bmQ6bmV3IDAgMCAzNSAzNTsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4N" +
            "Cgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTMwLjcsMjYuMkgx" +
            "My4yYy0yLjQsMC00LjQtMi00LjQtNC40VjQuNGMwLTEuMiwwLjQtMi4zLDEuMy0zLjFDMTAuOSwwLjQsMTIuMSww" +
            "LDEzLjIsMGgxNy41DQoJYzEuMiwwLDIuMywwLjQsMy4xLDEuM2MwLjgsMC44LDEuMywxLjksMS4zLDMuMXYxNy41" +
            "QzM1LjEsMjQuMywzMy4xLDI2LjIsMzAuNywyNi4yTDMwLjcsMjYuMnogTTMwLjcsNi42YzAtMS4yLTAuOS0yLjIt" +
            "Mi4xLTIuMg0KCWMwLDAsMCwwLTAuMSwwSDE1LjRjLTEuMiwwLTIuMiwwLjktMi4yLDIuMWMwLDAsMCwwLDAsMGMw" +
            "LDAuNiwwLjIsMS4xLDAuNiwxLjZjMC40LDAuNCwxLDAuNywxLjYsMC42aDcuOWwtOS41LDkuNQ0KCWMtMC44LDAu" +
            "OC0wLjgsMi4yLDAsM2MwLjgsMC44LDIuMiwwLjgsMywwbDkuNi05LjZ2OGMwLDAuNiwwLjIsMS4yLDAuNiwxLjZj" +
            "MC40LDAuNCwxLDAuNiwxLjYsMC42YzEuMiwwLDIuMi0xLDIuMi0yLjJjMCwwLDAsMCwwLDANCglWNi42eiBN" +
            "MjguNSwzMi44YzAsMS4yLTEsMi4yLTIuMSwyLjJjMCwwLDAsMCwwLDBINC41Yy0xLjIsMC0yLjMtMC40LTMuMS0x" +
            "LjNjLTAuOC0wLjgtMS4zLTEuOS0xLjMtMy4xVjguN2MwLTEuMiwwLjktMi4yLDIuMS0yLjINCgljMCwwLDAsMCww" +
            "LDBjMC42LDAsMS4xLDAuMiwxLjYsMC42YzAuNCwwLjQsMC43LDEsMC42LDEuNnYxOS43YzAsMS4yLDAuOSwyLjIs" +
            "Mi4xLDIuMmMwLDAsMCwwLDAuMSwwaDE5LjcNCglDMjcuNiwzMC42LDI4LjUsMzEuNiwyOC41LDMyLjhMMjguNSwz" +
            "Mi44eiIvPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event"
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "ExecuteApp"
        };

        /// <summary>
        /// Search words for the event, including terms such as minimize and maximize that are not
        /// part of its name.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "minimize", "maximize",
            "bring", "to", "front",
            "app", "application", "open"
        };
    }
}
