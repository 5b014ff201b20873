/*
 * Moves Path\FolderName into DestinationFolder, keeping its name, for the MoveFolder event. A
 * missing source folder is a plain false outcome, a completed move the true outcome, and any
 * exception an error result carrying both next-activity ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using Logger;
using Exceptions.generic;
using JsonActivityParser = Parser.JsonActivityParser;
using Translator;

namespace FilesEvents.Folders.MoveFolder
{
    class MoveFolderActivity : BaseActivity
    {
        private MoveFolderParameters _parameters;

        public MoveFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            MoveFolderParameters parameters = JsonActivityParser.MapJsonToClass<MoveFolderParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<MoveFolderParameters>(parameters, variables, true);
        }

        public ActivityResult RunMove()
        {
            try
            {
                // Checked up front so that a missing source goes to the false branch instead of
                // the error path Directory.Move would otherwise take.
                if (!Directory.Exists(Path.Combine(_parameters._Path, _parameters._FolderName)))
                {
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                }
                // The target is DestinationFolder\FolderName: moving jobs from C:\in to C:\archive
                // gives C:\archive\jobs. Directory.Move throws if something already exists at the
                // target or if source and target are on different volumes, and these cases land in
                // the catch.
                Directory.Move(Path.Combine(_parameters._Path, _parameters._FolderName), Path.Combine(_parameters._DestinationFolder, _parameters._FolderName));
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException(Localization.Translate("Files_ExceptionAccessingFiles", "BasicPackageTranslator"), ex));
            }
        }
    }
}
