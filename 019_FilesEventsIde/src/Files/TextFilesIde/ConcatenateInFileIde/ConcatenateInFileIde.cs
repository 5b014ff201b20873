/*
 * Connects the ConcatenateInFile event to the editor, and attributes register it under Files /
 * Text Files. A new activity gets its parameters and groups from ConcatenateInFileIdeParameters in
 * LoadActivityParametersDefault. A saved activity is restored in LoadActivityParametersFromJson:
 * the base loader runs, ActivityParameters is mapped to ConcatenateInFileParameters, and the next
 * activity, path, text and both flags are copied into EventParameters.
 */
using System.Collections.Generic;
using Parser;
using DataModels;
using CompoundDataModels.Interfaces;
using DataModels.Attributes;
using EventAuxiliaries;
using Ide.Main;
using Ide.GenerateEvent;
using DataModels.Events;
using FilesEvents.Files.TextFiles.ConcatenateInFile;

namespace FilesEventsIde.Files.TextFilesIde.ConcatenateInFileIde
{
    [EventIdeProps("ConcatenateInFile", "Concatenate text in file", EventIdeType.Event, EventPackageName = "BasicPackage")]
    [CollectionTags("Files", "Text Files")]
    [Tags("files", "file", "concatenate", "concatenatetext")]
    internal class ConcatenateInFileIde : ParentEventIde
    {
        /// <inheritdoc />
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities) {
            base.LoadActivityParametersFromJson(activity, variables, activities);
            ConcatenateInFileParameters parameters = JsonActivityParser.MapJsonToClass<ConcatenateInFileParameters>(activity.ActivityParameters);
            // LoadValuesFromJson indexes EventParameters by name, so every entry it updates must
            // already exist when this line runs.
            LoadValuesFromJson(parameters);
        }
        
        /// <inheritdoc />
        public override void LoadActivityParametersDefault(bool dualOut = true) {
            // dualOut is not used; the flags passed here are fixed, and only the true-branch next
            // activity is read back when loading from JSON.
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);

            //Add activity's parameters
            EventParameters.AddRange(ConcatenateInFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ConcatenateInFileIdeParameters.Groups());
        }

        private void LoadValuesFromJson(ConcatenateInFileParameters parameters) 
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            if (parameters.FileName != null)
            {
                // Directory and file name are joined with a backslash: Path "D:\out" and FileName
                // "log.txt" become "D:\out\log.txt".
                EventParameters["Path"].UpdateValue(parameters.Path + "\\" + parameters.FileName);
            }
            else
            {
                EventParameters["Path"].UpdateValue(parameters.Path);
            }
            // The text and the two booleans are copied as mapped, without the null check that Path
            // gets.
            EventParameters["TextToWrite"].UpdateValue(parameters.TextToWrite);
            EventParameters["CreateFile"].UpdateValue(parameters.CreateFile);
            EventParameters["AddNewLine"].UpdateValue(parameters.AddNewLine);
        }
    }
}
