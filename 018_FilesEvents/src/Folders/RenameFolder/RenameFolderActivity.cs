/*
 * Renames a folder in place for the RenameFolder event: Path\FolderName becomes
 * Path\NewFolderName. A missing source folder is reported as an error with a localized
 * path-not-found message rather than as a false outcome; other failures are wrapped in a renaming
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using Logger;
using Exceptions.generic;
using JsonActivityParser = Parser.JsonActivityParser;
using Translator;

namespace FilesEvents.Folders.RenameFolder
{
    class RenameFolderActivity : BaseActivity
    {
        private RenameFolderParameters _parameters;

        public RenameFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            RenameFolderParameters parameters = JsonActivityParser.MapJsonToClass<RenameFolderParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<RenameFolderParameters>(parameters, variables, true);
        }

        public ActivityResult RunRename()
        {
            try
            {
                if (!Directory.Exists(Path.Combine(_parameters._Path, _parameters._FolderName)))
                {
                    // No inner exception here, since nothing has been thrown; the check replaces
                    // the less specific error Directory.Move would raise.
                    return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException(Localization.Translate("Files_ExceptionPathDoesntExist", "BasicPackageTranslator")));
                }

                // Both paths share _Path, so the folder keeps its parent: C:\data\old with
                // NewFolderName new becomes C:\data\new. A NewFolderName holding separators, or a
                // rooted one, sends the folder elsewhere, since Path.Combine joins or replaces
                // accordingly; an existing target makes Move throw.
                Directory.Move(Path.Combine(_parameters._Path, _parameters._FolderName), Path.Combine(_parameters._Path, _parameters._NewFolderName));

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionRenamingFile", "BasicPackageTranslator"), ex));
            }
        }
    }
}
