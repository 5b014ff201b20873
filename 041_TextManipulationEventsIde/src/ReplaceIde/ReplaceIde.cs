/*
 * Defines the editor-side Replace text event: it builds the default parameter set and groups, and
 * refills those parameters from an activity's saved JSON. LoadActivityParametersDefault fills
 * EventParameters and ParameterGroups. LoadActivityParametersFromJson maps the JSON onto the
 * runtime ReplaceParameters type, runs the base load, then copies five values across by key. The
 * name, icon and tag metadata are read from static members of that runtime type.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.ReplaceIde
{
    public class ReplaceIde : EventAuxiliaries.ParentEventIde
    {
        public ReplaceIde() : base()
        {

        }

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped to the runtime parameter class before the base load, and the
            // parsed object is held until the values are copied at the end.
            var parsed = Parser.JsonActivityParser.MapJsonToClass<TextManipulationEvents.Replace.ReplaceParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // This runs last because it indexes EventParameters by key, so every key it writes has
            // to be present by then.
            LoadValuesFromJson(parsed);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not used. The base always receives false, then the flow
            // defaults are added, and only after that are the Replace templates and groups
            // appended.
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();
            EventParameters.AddRange(ReplaceIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ReplaceIdeParameters.Groups());
        }

        /// <summary>
        /// Name, display name, icon, folder and type all come from the ReplaceParameters statics,
        /// so a change to them there changes these values too.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            TextManipulationEvents.Replace.ReplaceParameters.NameStatic,
            TextManipulationEvents.Replace.ReplaceParameters.DisplayNameStatic,
            TextManipulationEvents.Replace.ReplaceParameters.ImageSVGBase64Static,
            TextManipulationEvents.Replace.ReplaceParameters.FolderStatic,
            TextManipulationEvents.Replace.ReplaceParameters.TypeStatic
        );

        public IEnumerable<string> _Collections { get; set; } = new List<string>() { TextManipulationEvents.Collections.TextManipulation };

        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "string", "text", "manipulation", "textmanipulation", "write", "replace" , "change" };

        /// <summary>
        /// Loads the values of the parameters of the event to match the values specified in the JSON that defines the Activity
        /// </summary>
        /// <param name="parameters">Parameters Object</param>
        private void LoadValuesFromJson(TextManipulationEvents.Replace.ReplaceParameters parameters)
        {
            // IdNextActivityTrue is filled alongside the Replace inputs. Every key is built with
            // nameof on ReplaceParameters, so renaming a property there renames the key that is
            // looked up here.
            EventParameters[nameof(TextManipulationEvents.Replace.ReplaceParameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters[nameof(TextManipulationEvents.Replace.ReplaceParameters.Text)].UpdateValue(parameters.Text);
            EventParameters[nameof(TextManipulationEvents.Replace.ReplaceParameters.Text2)].UpdateValue(parameters.Text2);
            EventParameters[nameof(TextManipulationEvents.Replace.ReplaceParameters.ReplaceNewValue)].UpdateValue(parameters.ReplaceNewValue);
            EventParameters[nameof(TextManipulationEvents.Replace.ReplaceParameters.Output)].UpdateValue(parameters.Output);
        }
    }
}
