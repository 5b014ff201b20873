/*
 * Deletes a folder and everything in it for the DeleteFolder event. The constructor copies the
 * generic activity's properties onto this object and resolves its parameters against the run's
 * variables. RunDelete then removes Path\FolderName if present and reports success whether or not
 * anything was deleted, turning any exception into an error result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using Logger;
using Exceptions.generic;
using JsonActivityParser = Parser.JsonActivityParser;
using Translator;

namespace FilesEvents.Folders.DeleteFolder
{
    class DeleteFolderActivity : BaseActivity
    {
        private DeleteFolderParameters _parameters;

        public DeleteFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                // Every public property of the source's runtime type must exist and be writable on
                // this class, or this line throws; values are assigned, so reference-typed ones
                // are shared with the source.
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            DeleteFolderParameters parameters = JsonActivityParser.MapJsonToClass<DeleteFolderParameters>(this.ActivityParameters);
            // The activity reads only the underscore copies, which JsonIgnore keeps out of the
            // mapping step, from the object this second pass returns.
            this._parameters = JsonActivityParser.ParseActivity2<DeleteFolderParameters>(parameters, variables, true);
        }

        public ActivityResult RunDelete(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Delete folder
                if (Directory.Exists(Path.Combine(_parameters._Path, _parameters._FolderName)))
                {
                    // Recursive delete: with false, a folder still holding files or subfolders
                    // would make Delete throw.
                    Directory.Delete(Path.Combine(_parameters._Path, _parameters._FolderName), true);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Failures such as a file in use or denied access end here, wrapped in a
                // FilesException with a localized message and the original as inner exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionDeleting", "BasicPackageTranslator"), ex));
            }
        }
    }
}
