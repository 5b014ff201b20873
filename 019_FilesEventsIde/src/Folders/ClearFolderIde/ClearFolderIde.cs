using CompoundDataModels;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Folders.ClearFolder;
using Parser;

namespace FilesEventsIde.Folders.ClearFolderIde
{
    /// <summary>
    /// Represents the IDE event that clears a folder.
    /// </summary>
    public class ClearFolderIde : ParentEventIde
    {

        /// <summary>
        /// Loads the activity parameters from the JSON representation.
        /// </summary>
        /// <param name="activity">The BaseActivity object representing the activity.</param>
        /// <param name="variables">The list of variables used in the activity.</param>
        /// <param name="activities">The list of IEventIde objects representing the activities.</param>

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            ClearFolderParameters parameters = JsonActivityParser.MapJsonToClass<ClearFolderParameters>(activity.ActivityParameters!);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Loads the activity parameters with default values.
        /// </summary>
        /// <param name="dualOut">Specifies whether to load the parameters for a dual output activity.</param>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            EventParameters.AddRange(ClearFolderIdeParameters.Parameters(parentEvent: this));
            ParameterGroups.AddRange(ClearFolderIdeParameters.Groups());
        }

        /// <summary>
        /// Load values from a JSON object to a ClearFolder custom event. It's use for edit custom events.
        /// </summary>
        /// <param name="parameters"></param>
        private void LoadValuesFromJson(ClearFolderParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FolderName"].UpdateValue(parameters.FolderName!);
        }

        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ClearFolder", "Clear folder", string.Empty, "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = ["Folders"];
        public IEnumerable<string> _Tags { get; set; } = ["files", "folders", "file", "folder", "clear", "delete", "deletefiles", "deletefolders"];
    }
}
