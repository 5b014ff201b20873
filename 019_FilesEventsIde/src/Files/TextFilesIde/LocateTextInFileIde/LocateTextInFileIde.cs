/*
 * Connects the LocateTextInFile event to the editor, and attributes register it under Files / Text
 * Files with search tags. Unlike the Clean and Concatenate events here, it passes true to the base
 * default loader and to both flow flags. When loading from JSON it restores both
 * IdNextActivityTrue and IdNextActivityFalse, along with the path, search text and case flag.
 */
using System.Collections.Generic;
using Parser;
using FilesEvents.Files.TextFiles.LocateTextInFile;
using DataModels;
using CompoundDataModels.Interfaces;
using DataModels.Attributes;
using EventAuxiliaries;
using Ide.Main;
using Ide.GenerateEvent;
using DataModels.Events;

namespace FilesEventsIde.Files.TextFilesIde.LocateTextInFileIde
{
    [EventIdeProps("LocateTextInFile", "Locate text in file", EventIdeType.Event, EventPackageName = "BasicPackage")]
    [CollectionTags("Files", "Text Files")]
    [Tags("files", "file", "locate", "locatetext", "text")]
    internal class LocateTextInFileIde : ParentEventIde
    {
        /// <inheritdoc />
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities) {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LocateTextInFileParameters parameters = JsonActivityParser.MapJsonToClass<LocateTextInFileParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }
        
        /// <inheritdoc />
        public override void LoadActivityParametersDefault(bool dualOut = true) {
            // dualOut is not used; true is always passed here, and this is the only event in the
            // group that gives LoadActivityFlowParametersDefault true as its second flag.
            base.LoadActivityParametersDefault(true);
            LoadActivityFlowParametersDefault(true, true);

            //Add activity's parameters
            EventParameters.AddRange(LocateTextInFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(LocateTextInFileIdeParameters.Groups());
        }

        private void LoadValuesFromJson(LocateTextInFileParameters parameters) 
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            // The false-branch target is read back as well as the true one, so both keys must
            // exist in EventParameters before this runs.
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            if (parameters.FileName != null)
            {
                // Path and FileName are joined with a backslash, e.g. "C:\docs" and "notes.txt"
                // give "C:\docs\notes.txt".
                EventParameters["Path"].UpdateValue(parameters.Path + "\\" + parameters.FileName);
            }
            else
            {
                EventParameters["Path"].UpdateValue(parameters.Path);
            }
            EventParameters["TextToSearch"].UpdateValue(parameters.TextToSearch);
            EventParameters["MatchUppercase"].UpdateValue(parameters.MatchUppercase);
        }
    }
}
