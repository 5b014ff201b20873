/*
 * Defines the editor-side Reverse text event. Default setup gives the base the value false, adds
 * the flow defaults, then appends the templates and groups from ReverseIdeParameters. Loading from
 * JSON maps the saved parameters onto ReverseParameters, runs the base load, and then writes three
 * values into EventParameters by key. Identity metadata comes from the static members of
 * ReverseParameters.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.ReverseIde
{
    public class ReverseIde : EventAuxiliaries.ParentEventIde
    {
        public ReverseIde() : base()
        {

        }

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is parsed first, and the parsed object is only used after the base load has
            // run.
            var parsed = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.Reverse.ReverseParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // The copy step indexes EventParameters by key, so it has to come after everything
            // that creates those entries.
            LoadValuesFromJson(parsed);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is ignored, and false is always passed on. The flow defaults
            // must be added before the Reverse templates, matching the order used by the other
            // events.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();
            EventParameters.AddRange(ReverseIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ReverseIdeParameters.Groups());
        }

        /// <summary>
        /// These values are read from the runtime ReverseParameters statics rather than written
        /// here, so the two sides stay in step.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            TextManipulationEvents.Reverse.ReverseParameters.NameStatic,
            TextManipulationEvents.Reverse.ReverseParameters.DisplayNameStatic,
            TextManipulationEvents.Reverse.ReverseParameters.ImageSVGBase64Static,
            TextManipulationEvents.Reverse.ReverseParameters.FolderStatic,
            TextManipulationEvents.Reverse.ReverseParameters.TypeStatic
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { TextManipulationEvents.Collections.TextManipulation };

        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "string", "text", "manipulation", "textmanipulation", "write", "reverse" };

        /// <summary>
        /// Loads the values of the parameters of the event to match the values specified in the JSON that defines the Activity
        /// </summary>
        /// <param name="parameters">Parameters Object</param>
        private void LoadValuesFromJson(TextManipulationEvents.Reverse.ReverseParameters parameters)
        {
            // IdNextActivityTrue is not among the templates that ReverseIdeParameters adds, so its
            // entry has to come from the base flow setup. Text and Output are the two keys that
            // class does define.
            EventParameters[nameof(TextManipulationEvents.Reverse.ReverseParameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters[nameof(TextManipulationEvents.Reverse.ReverseParameters.Text)].UpdateValue(parameters.Text);
            EventParameters[nameof(TextManipulationEvents.Reverse.ReverseParameters.Output)].UpdateValue(parameters.Output);
        }
    }
}
