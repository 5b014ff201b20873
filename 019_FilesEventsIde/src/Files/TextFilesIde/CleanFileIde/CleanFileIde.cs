/*
 * Connects the CleanFile event to the editor, and attributes register it under the Files / Text
 * Files collection with search tags. LoadActivityParametersDefault builds the parameter set and
 * groups for a new activity. LoadActivityParametersFromJson refills that set from a saved
 * activity: it runs the base loader, maps ActivityParameters onto CleanFileParameters, then writes
 * IdNextActivityTrue and Path into EventParameters.
 */
using System.Collections.Generic;
using Parser;
using FilesEvents.Files.TextFiles.CleanFile;
using DataModels;
using CompoundDataModels.Interfaces;
using DataModels.Attributes;
using EventAuxiliaries;
using Ide.Main;
using Ide.GenerateEvent;
using DataModels.Events;

namespace FilesEventsIde.Files.TextFilesIde.CleanFileIde
{
    [EventIdeProps("CleanFile", "Clean file", EventIdeType.Event, EventPackageName = "BasicPackage")]
    [CollectionTags("Files", "Text Files")]
    [Tags("files", "file", "clean", "text")]
    public class CleanFileIde : ParentEventIde
    {
        /// <inheritdoc />
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            CleanFileParameters parameters = JsonActivityParser.MapJsonToClass<CleanFileParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }
        
        /// <inheritdoc />
        public override void LoadActivityParametersDefault(bool dualOut = true) {
            // The dualOut argument is not used; this event always passes false here, and
            // LoadValuesFromJson reads back only IdNextActivityTrue.
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);

            //Add activity's parameters
            EventParameters.AddRange(CleanFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(CleanFileIdeParameters.Groups());
        }
        
        private void LoadValuesFromJson(CleanFileParameters parameters) 
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            if (parameters.FileName != null)
            {
                // The saved directory and file name are rejoined with a backslash, e.g. Path
                // "C:\data" and FileName "a.txt" give "C:\data\a.txt"; without a FileName, Path is
                // stored unchanged.
                EventParameters["Path"].UpdateValue(parameters.Path + "\\" + parameters.FileName);
            }
            else
            {
                EventParameters["Path"].UpdateValue(parameters.Path);
            }
        }     
    }
}
