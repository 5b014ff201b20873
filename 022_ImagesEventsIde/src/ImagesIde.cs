/*
 * Defines the IDE-side editor for the Images event. Default loading fills EventParameters and
 * ParameterGroups from ImagesIdeParameters and attaches its advanced-edit fragment. Loading from
 * JSON deserializes the saved ImagesParameters, runs the base load, and then copies each saved
 * value into the parameter with the matching name. The string keys in LoadValuesFromJson must stay
 * equal to the nameof keys built in ImagesIdeParameters.Parameters, because the two sides meet
 * only through those names. The Identity region holds the event's display name, embedded icon,
 * package, kind, collection and search tags.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using IDELibrary.Services;
using ImagesEvents;
using Microsoft.AspNetCore.Components;
using Parser;
using System.Collections.Generic;
namespace ImagesEventsIde
{
    /// <summary>
    /// Images event class
    /// </summary>
    public class ImagesIde : ParentEventIde
    {
        #region Ide methods
        /// <summary>
        /// Injected data service of the IDE
        /// </summary>
        [Inject]
        public DataIdeService DataIde { get; set; }

        /// <summary>
        /// Load the events parameters into the IDE
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="variables"></param>
        /// <param name="activities"></param>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Deserializes the stored parameter JSON into the typed ImagesParameters first, so the
            // saved values are ready as soon as the base load has finished.
            ImagesParameters parameters = JsonActivityParser.MapJsonToClass<ImagesParameters>(activity.ActivityParameters);
            // The base load runs before the saved values are applied, because LoadValuesFromJson
            // looks up EventParameters by name and expects each entry to be there already.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Copies the deserialized values over the defaults, one named parameter at a time.
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Load default values into the IDE
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Base defaults come first. The Images templates and groups below are appended with
            // AddRange, so they extend whatever the base calls left in EventParameters and
            // ParameterGroups rather than replacing it.
            base.LoadActivityParametersDefault();
            base.LoadActivityFlowParametersDefault();
            // Passes this event as the owner, which the embedded-variable templates (TimeOut,
            // ClickCount, Interval) receive.
            EventParameters.AddRange(ImagesIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ImagesIdeParameters.Groups());
            // Attaches the fragment that renders ImagesEditorComponent.
            AdvancedEditButton = ImagesIdeParameters.AdvancedEdit();
        }

        /// <summary>
        /// Update the events parameters with the json values
        /// </summary>
        /// <param name="parameters"></param>
        private void LoadValuesFromJson(ImagesParameters parameters)
        {
            // Each key must match a name registered either through nameof in
            // ImagesIdeParameters.Parameters or by the base loads. Renaming a property in
            // ImagesParameters changes the nameof key there but not these literals. The two
            // next-activity keys are not among the templates built in
            // ImagesIdeParameters.Parameters.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            // The remaining keys follow the same names as the templates, so every template the
            // Images event defines is restored here.
            EventParameters["CheckImageNotFound"].UpdateValue(parameters.CheckImageNotFound);
            EventParameters["MouseRelease"].UpdateValue(parameters.MouseRelease);
            EventParameters["MousePress"].UpdateValue(parameters.MousePress);
            EventParameters["MoveToImage"].UpdateValue(parameters.MoveToImage);
            EventParameters["Click"].UpdateValue(parameters.Click);
            EventParameters["Button"].UpdateValue(parameters.Button);
            EventParameters["ClickCount"].UpdateValue(parameters.ClickCount);
            EventParameters["Interval"].UpdateValue(parameters.Interval);
            EventParameters["MovementDelay"].UpdateValue(parameters.MovementDelay);
            EventParameters["TimeOut"].UpdateValue(parameters.TimeOut);
            // ImageIds holds the chosen image Guids, and its template default is an empty
            // List<Guid?>.
            EventParameters["ImageIds"].UpdateValue(parameters.ImageIds);
        }
        #endregion

        //Internal for core functionality. This identifies the event

        #region Identity
        /// <inheritdoc/>
        public InternalEventParameters _InternalParameters { get; set; } = new(
            "Images",
            "Images",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGcgaWQ9ImVkaXRhci1pbWFnZW5fMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0xNC44IC0xNC41KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTU4NCIgY2xhc3M9InN0MCIgZD0iTTI0LjcsMjUuNmMyLDAsMy45LTEuNiwzLjktMy43cy0xLjYtMy45LTMuNy0zLjlTMjEsMTkuNywyMSwyMS43YzAsMCwwLDAsMCwwLjINCgkJQzIxLDIzLjgsMjIuNiwyNS40LDI0LjcsMjUuNnogTTI0LjcsMTkuOWMxLDAsMiwwLjgsMiwxLjhzLTAuOCwyLTEuOCwyYy0xLDAtMi0wLjgtMi0xLjhjMCwwLDAsMCwwLTAuMg0KCQlDMjIuOSwyMC43LDIzLjcsMTkuOSwyNC43LDE5Ljl6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTU4NSIgY2xhc3M9InN0MCIgZD0iTTQ5LjQsMzIuOWMtMS0xLTIuNy0xLjItMy45LTAuMmwwLDBsLTAuMiwwLjJsLTEuNiwxLjhWMTguN2MwLTItMS42LTMuNy0zLjctMy43bDAsMEgxOQ0KCQljLTIsMC0zLjcsMS42LTMuNywzLjdsMCwwdjIyLjNjMCwyLDEuNiwzLjcsMy43LDMuN2wwLDBoMTUuNXYwLjJsLTEsMy43Yy0wLjIsMC40LDAsMC44LDAuNCwxLjJjMC40LDAuNCwwLjgsMC40LDEuMiwwLjJsMy41LTEuMg0KCQljMC4yLDAsMC4yLTAuMiwwLjItMC4ybDEwLjgtMTEuMkM1MC41LDM2LDUwLjUsMzQuMiw0OS40LDMyLjl6IE00NywzNy40bC05LDkuNGwtMS44LTJsOS05LjRMNDcsMzcuNHogTTM1LjQsNDYuMmwxLjIsMS40DQoJCWwtMS44LDAuNkwzNS40LDQ2LjJ6IE00OC4yLDM2bC0wLjQsMC40bC0xLjgtMmwwLjQtMC40YzAuMi0wLjIsMC42LTAuNCwxLTAuNHMwLjYsMC4yLDEsMC40YzAuMiwwLjIsMC40LDAuNiwwLjQsMQ0KCQlDNDguNiwzNS40LDQ4LjYsMzUuOCw0OC4yLDM2TDQ4LjIsMzZ6IE0xOSwxNi40aDIxYzEuMiwwLDIuMiwxLDIuMiwyLjJ2Ni41bC0yLjQtMi45bC0xLjItMS4yYy0wLjgtMC44LTItMS0zLjEtMC40bDAsMA0KCQljLTAuMiwwLTAuMiwwLjItMC4yLDAuMmwtNy4xLDguOEwyNywyOGMtMC44LTAuOC0yLTEtMy4xLTAuNGMtMC4yLDAtMC4yLDAuMi0wLjQsMC40bC02LjcsOC4yVjE4LjRDMTYuOCwxNy40LDE3LjgsMTYuNCwxOSwxNi40DQoJCUwxOSwxNi40TDE5LDE2LjR6IE0xNi44LDQwLjd2LTJsOC05LjZjMC4yLTAuMiwwLjYtMC40LDEtMC4ybDAsMGMwLDAsMCwwLDAuMiwwLjJsMS44LDIuMmMwLjIsMC40LDAuNiwwLjQsMSwwLjJsMCwwbDcuOC05LjQNCgkJYzAuMi0wLjIsMC42LTAuNCwxLTAuMmwwLDBjMCwwLDAsMCwwLjIsMC4ybDEsMS4ybDAsMGwzLjcsNC4xdjlsLTYuMyw2LjdIMTkuMkMxNy44LDQyLjksMTYuOCw0MS45LDE2LjgsNDAuN3oiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event");

        /// <inheritdoc/>
        public IEnumerable<string> _Collections { get; set; } = new List<string>
        {
            "Images"
        };
        /// <inheritdoc/>
        public IEnumerable<string> _Tags { get; set; } = new List<string>
        {
            "capture", "image", "click", "screen", "mouse", "search", "png",
        };
        #endregion
    }
}
