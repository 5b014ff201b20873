/*
 * Empties a folder: it deletes its files and subfolders but keeps the folder itself. The
 * constructor copies the generic activity's properties and maps ActivityParameters into
 * ClearFolderParameters. RunDelete combines _Path and _FolderName, clears the folder and reports
 * success or an error result.
 */
using DataModels;
using Exceptions.generic;
using FilesEvents.Folders.DeleteFolder;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FilesEvents.Folders.ClearFolder
{
    public class ClearFolderActivity : BaseActivity
    {
        #region Attributes

        ClearFolderParameters _parameters;

        #endregion

        #region Constructor

        public ClearFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<ClearFolderParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<ClearFolderParameters>(  jsonParameters, variables, true);

        }
        #endregion

        #region Public methods

          
        public ActivityResult RunDelete(List<Variable> variables, ILogger logger)
        {
            try
            {
                var directoryPath = System.IO.Path.Combine(_parameters._Path, _parameters._FolderName);

                // A missing folder is not an error; the step succeeds with nothing deleted.
                if (System.IO.Directory.Exists(directoryPath))
                {
                    var directory = new System.IO.DirectoryInfo(directoryPath);

                    // Top-level files go first, then each subfolder with its whole tree. Deletions
                    // are not undone, so a failure partway through leaves the items already
                    // removed gone.
                    foreach (var file in directory.EnumerateFiles())
                    { 
                        file.Delete();
                    }
                    foreach (var subDirectory in directory.EnumerateDirectories())
                    {
                        subDirectory.Delete(true);
                    }
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default(Guid?),
                    new FilesException("Exception clearing directory.", ex));
            }
        }

        #endregion
    }
}
