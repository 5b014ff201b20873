/*
 * Edits a mouse event activity in the IDE. LoadActivityParametersDefault builds the parameter
 * list: the base entries come first, then the flow entries, then the mouse templates and groups
 * from MouseIdeParameters. LoadActivityParametersFromJson reads a saved activity back into those
 * entries. GetBaseActivityFromParameters goes the other way and builds a BaseActivity from the
 * current values. In the editor, Position is one "X;Y" string, but in the activity JSON it is
 * split into PositionX and PositionY, and each direction rebuilds the other's form.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.ModelsExceptions.ParameterException;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;
using MouseEvents.Mouse;
using Parser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MouseEventsIde.MouseIde
{
    public class MouseIde : ParentEventIde
    {

        /// <summary>
        /// Descriptor passed as positional strings, with the third being an inline SVG icon given
        /// as a data URI.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "Mouse",
            "Mouse",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzI5NDI1Nzt9DQoJLnN0MXtmaWxsOiMyOTQyNTc7c3Ryb2tlOiMyOTQyNTc7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMjk0MjU3O3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8Zz4NCgkJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NTlfM18iIGNsYXNzPSJzdDAiIGQ9Ik0yNC40LDYuMkgyMnYxMi4yaDIuNVY2LjJ6Ii8+DQoJCQk8Zz4NCgkJCQk8cGF0aCBpZD0iVHJhemFkb18xOTU5XzFfIiBjbGFzcz0ic3QwIiBkPSJNMTQuMywxNi4zdjIuNWgxNy42di0yLjVIMTQuM3oiLz4NCgkJCTwvZz4NCgkJPC9nPg0KCTwvZz4NCgk8Zz4NCgkJPHBhdGggY2xhc3M9InN0MSIgZD0iTTIzLjIsNS44Yy01LjIsMC05LjQsNC4yLTkuNCw5LjN2MTEuMWMwLDUuMiw0LjIsOS4zLDkuNCw5LjNzOS40LTQuMiw5LjQtOS4zVjE1LjENCgkJCUMzMi42LDkuOSwyOC40LDUuOCwyMy4yLDUuOHogTTMxLjMsMjYuMmMwLDUuMS00LjQsOC4zLTguNSw4LjNzLTcuOC0zLjktNy44LTguMVYxNS4zYy0wLjQtNC45LDQtOC40LDguMS04LjRzOC40LDMuNCw4LjEsOC4zDQoJCQlWMjYuMkwzMS4zLDI2LjJ6Ii8+DQoJPC9nPg0KPC9nPg0KPHBhdGggY2xhc3M9InN0MiIgZD0iTTIzLjEsNS44Yy0xLjEtMi42LTIuMS00LjMtNC43LTQuMmMtMi4yLDAuMS02LDUuNy04LjQsNS42Yy0xLjUsMC00LjctMi00LjctNy4zIi8+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Peripherals", "Mouse" };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "click" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {

            // The whole ActivityParameters JSON is mapped into MouseParameters at once. Its values
            // are applied only after the base load, so they overwrite whatever the base set for
            // the same entries.
            MouseParameters parameters = JsonActivityParser.MapJsonToClass<MouseParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not forwarded, and false is always passed here. The mouse
            // templates are appended after the base and flow entries, and `this` is handed over so
            // the embedded-variable templates are bound to this event.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(MouseIdeParameters.Parameters(this));
            ParameterGroups.AddRange(MouseIdeParameters.Groups());
        }

        public override BaseActivity GetBaseActivityFromParameters()
        {

            // The first list feeds the BaseActivity's own fields, while the second becomes the
            // JSON stored in ActivityParameters.
            List<KeyValuePair<string, object>> activityParametersToStringDictionary = new List<KeyValuePair<string, object>>();
            List<KeyValuePair<string, object>> activityInternalParameterDictionary = new List<KeyValuePair<string, object>>();

            activityParametersToStringDictionary.AddRange(ActivitySerializer.GetCommonParameterPairs(InternalParameters,EventParameters,ParameterGroups));

            // The "X;Y" string is split on ';', so "120;45" gives PositionX "120" and PositionY
            // "45", both still strings. The cast throws if ParameterData is not a string, and
            // index [1] throws if there is no ';'.
            activityInternalParameterDictionary.Add(new KeyValuePair<string, object>("PositionX", ((string)EventParameters["Position"].ParameterData).Split(';')[0]));
            activityInternalParameterDictionary.Add(new KeyValuePair<string, object>("PositionY", ((string)EventParameters["Position"].ParameterData).Split(';')[1]));

            // Keeps every parameter that is not a leaf of the "Common" group and is not the raw
            // Position. Common values already travel in the first list, and Position was just
            // split above. The "Common" group must exist in ParameterGroups, or the indexer lookup
            // fails.
            foreach (ParameterTemplate parameter in EventParameters.Where(p => !ParameterGroups["Common"].ParameterLeaves.Any(l => l.ParameterName.Equals(p.ParameterName)) && p.ParameterName != "Position"))
            {
                activityInternalParameterDictionary.Add(new KeyValuePair<string, object>(parameter.ParameterName, parameter.ParameterData));
            }

            // The JSON keys are the parameter names plus PositionX and PositionY, which are the
            // fields LoadValuesFromJson reads back.
            string json = ActivitySerializer.ActivityParametersToJsonFormat(activityInternalParameterDictionary);
            BaseActivity baseAcitivity = ActivitySerializer.GetBaseActivity(activityParametersToStringDictionary);
            baseAcitivity.DebugParameters = Debug;
            baseAcitivity.VisualParameters = VisualParameters;
            baseAcitivity.ActivityParameters = json;

            return baseAcitivity;
        }

        /// <summary>
        /// Each key must already exist in EventParameters, for example after
        /// LoadActivityParametersDefault. IdNextActivityTrue is not among the MouseIdeParameters
        /// templates, so it has to come from the base setup.
        /// </summary>
        private void LoadValuesFromJson(MouseParameters parameters)
        {
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["Move"].UpdateValue(parameters.Move);
            base.EventParameters["AbsolutePosition"].UpdateValue(parameters.AbsolutePosition);
            // Rejoins the two coordinates into the single "X;Y" form the Position input uses.
            base.EventParameters["Position"].UpdateValue($"{parameters.PositionX};{parameters.PositionY}");
            base.EventParameters["Click"].UpdateValue(parameters.Click);
            // Button is turned into text with ToString so it can match the string options of the
            // Button selection.
            base.EventParameters["Button"].UpdateValue(parameters.Button.ToString());
            base.EventParameters["ClickCount"].UpdateValue(parameters.ClickCount);
            base.EventParameters["Interval"].UpdateValue(parameters.Interval);
            base.EventParameters["Delay"].UpdateValue(parameters.Delay);
            base.EventParameters["ButtonPress"].UpdateValue(parameters.ButtonPress);
            base.EventParameters["ButtonRelease"].UpdateValue(parameters.ButtonRelease);
        }
    }
}
