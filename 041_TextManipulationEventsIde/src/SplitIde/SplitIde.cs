/*
 * Defines the editor-side Split text event. Default setup passes false to the base, adds the flow
 * defaults, and then appends the templates and groups from SplitIdeParameters. Loading from JSON
 * maps the saved parameters onto SplitParameters, runs the base load, and copies six values into
 * EventParameters by key. Identity metadata and tags work as they do for the other text events.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.SplitIde
{
    public class SplitIde : EventAuxiliaries.ParentEventIde
    {
        public SplitIde() : base()
        {

        }

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Parsing happens before the base load, and the result is held until the final copy
            // step.
            var parsed = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.Split.SplitParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // This must run after the base load, because it indexes EventParameters by key and
            // each key has to exist.
            LoadValuesFromJson(parsed);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not used, and the base always gets false. The flow defaults
            // come next, then the Split-specific templates and groups.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();
            EventParameters.AddRange(SplitIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SplitIdeParameters.Groups());
        }

        /// <summary>
        /// Every identity value comes from the SplitParameters statics, so renaming or re-iconing
        /// the event is done there.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            TextManipulationEvents.Split.SplitParameters.NameStatic,
            TextManipulationEvents.Split.SplitParameters.DisplayNameStatic,
            TextManipulationEvents.Split.SplitParameters.ImageSVGBase64Static,
            TextManipulationEvents.Split.SplitParameters.FolderStatic,
            TextManipulationEvents.Split.SplitParameters.TypeStatic
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { TextManipulationEvents.Collections.TextManipulation };

        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "string", "text", "manipulation", "textmanipulation", "write" , "split", "divide" };

        /// <summary>
        /// Loads the values of the parameters of the event to match the values specified in the JSON that defines the Activity
        /// </summary>
        /// <param name="parameters">Parameters Object</param>
        private void LoadValuesFromJson(TextManipulationEvents.Split.SplitParameters parameters)
        {
            // Six keys are written. Text, Delimiter, Position, OutputList and OutputPosition match
            // the templates that SplitIdeParameters builds. IdNextActivityTrue is not among those,
            // so its entry has to come from the base flow setup.
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.Text)].UpdateValue(parameters.Text);
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.Delimiter)].UpdateValue(parameters.Delimiter);
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.Position)].UpdateValue(parameters.Position);
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.OutputList)].UpdateValue(parameters.OutputList);
            EventParameters[nameof(TextManipulationEvents.Split.SplitParameters.OutputPosition)].UpdateValue(parameters.OutputPosition);
        }
    }
}
