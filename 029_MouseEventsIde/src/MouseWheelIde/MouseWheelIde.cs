/*
 * Edits a mouse wheel event activity in the IDE. The default parameter list is built as base
 * entries, then flow entries, then the wheel templates and groups from MouseWheelIdeParameters. A
 * saved activity is loaded by mapping its ActivityParameters JSON into MouseWheelParameters,
 * running the base load, and then copying the values into the named entries. There is no
 * GetBaseActivityFromParameters override here, so building the saved activity is left to
 * ParentEventIde.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.ModelsExceptions.ParameterException;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;
using MouseEvents.MouseWheel;
using Parser;
using System.Collections.Generic;

namespace MouseEventsIde.MouseWheelIde
{
    public class MouseWheelIde : ParentEventIde
    {

        /// <summary>
        /// Descriptor passed as positional strings, with the third being an inline SVG icon given
        /// as a data URI.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "MouseWheel",
            "Mouse Wheel",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzI5NDI1Nzt9DQoJLnN0MXtmaWxsOiMyOTQyNTc7c3Ryb2tlOiMyOTQyNTc7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMjk0MjU3O3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8Zz4NCgkJCTxnPg0KCQkJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NTlfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0xNC4zLDE2LjN2Mi41aDE3LjZ2LTIuNUgxNC4zeiIvPg0KCQkJPC9nPg0KCQk8L2c+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMjMuMiw1LjhjLTUuMiwwLTkuNCw0LjItOS40LDkuM3YxMS4xYzAsNS4yLDQuMiw5LjMsOS40LDkuM3M5LjQtNC4yLDkuNC05LjNWMTUuMQ0KCQkJQzMyLjYsOS45LDI4LjQsNS44LDIzLjIsNS44eiBNMzEuMywyNi4yYzAsNS4xLTQuNCw4LjMtOC41LDguM3MtNy44LTMuOS03LjgtOC4xVjE1LjNjLTAuNC00LjksNC04LjQsOC4xLTguNHM4LjQsMy40LDguMSw4LjMNCgkJCVYyNi4yTDMxLjMsMjYuMnoiLz4NCgk8L2c+DQo8L2c+DQo8cGF0aCBjbGFzcz0ic3QyIiBkPSJNMjMuMSw1LjhjLTEuMS0yLjYtMi4xLTQuMy00LjctNC4yYy0yLjIsMC4xLTYsNS43LTguNCw1LjZjLTEuNSwwLTQuNy0yLTQuNy03LjMiLz4NCjxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yMy4xLDkuOGMwLjYsMCwxLjIsMC40LDEuMiwwLjh2My4zYzAsMC41LTAuNiwwLjgtMS4yLDAuOHMtMS4yLTAuNC0xLjItMC44di0zLjNDMjIsMTAuMSwyMi41LDkuOCwyMy4xLDkuOHoiDQoJLz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event");

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Peripherals", "Mouse" };

        /// <summary>
        /// Compared with the mouse event, the tags add "wheel" and "mousewheel" and keep "click".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "wheel", "mousewheel", "click" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {

            // The values are parsed before the base load but applied after it, so they overwrite
            // whatever the base set for these keys.
            MouseWheelParameters parameters = JsonActivityParser.MapJsonToClass<MouseWheelParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The same sequence as the mouse event is used, with false always passed in place of
            // dualOut.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(MouseWheelIdeParameters.Parameters(this));
            ParameterGroups.AddRange(MouseWheelIdeParameters.Groups());
        }

        /// <summary>
        /// UpDown, ScrollTimes and Interval come from MouseWheelIdeParameters. IdNextActivityTrue
        /// must already exist from the base setup, or the indexer lookup fails.
        /// </summary>
        private void LoadValuesFromJson(MouseWheelParameters parameters)
        {
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["UpDown"].UpdateValue(parameters.UpDown);
            base.EventParameters["ScrollTimes"].UpdateValue(parameters.ScrollTimes);
            base.EventParameters["Interval"].UpdateValue(parameters.Interval);
        }

    }
}
