/*
 * Copies a folder and everything below it into a destination folder. The constructor copies the
 * generic activity's properties and maps ActivityParameters into CopyFolderParameters. RunCopy
 * starts the recursive CopyDirectory, which calls CopyFile for each file, and any exception
 * becomes an error result.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace FilesEvents.Folders.CopyFolder
{
    class CopyFolderActivity : BaseActivity
    {
        #region Attributes

        CopyFolderParameters _parameters;

        #endregion

        #region Constructor

        public CopyFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<CopyFolderParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<CopyFolderParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunCopy()
        {
            try
            {
                // Copies the folder path\folderName to destination\folderName, so the folder keeps
                // its name under the destination.
                CopyDirectory(_parameters._Path, _parameters._FolderName, _parameters._DestinationFolder, _parameters.Overwrite);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default(Guid?),
                    new FilesException("Error al copiar archivos.", ex));
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the target folder, copies the files in the current level, then recurses into
        /// each subfolder with both parents moved down one level. For path C:\src, folder A and
        /// destination D:\out, where A holds f.txt and subfolder B: it creates D:\out\A, copies
        /// f.txt there, then calls itself with C:\src\A, B and D:\out\A. CreateDirectory does
        /// nothing when the folder already exists, and a missing source folder makes GetFiles
        /// throw.
        /// </summary>
        static void CopyDirectory(string path, string folderName, string destination, bool overwrite)
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(
                    destination, folderName));

            foreach (string filePath in System.IO.Directory.GetFiles(System.IO.Path.Combine(
                path, folderName)))
            {
                string fileName = System.IO.Path.GetFileName(filePath);
                CopyFile(System.IO.Path.Combine(path, folderName), fileName,
                    System.IO.Path.Combine(destination, folderName), overwrite);
            }

            foreach (string folder in System.IO.Directory.GetDirectories(System.IO.Path.Combine(path, folderName)))
            {
                CopyDirectory(System.IO.Path.Combine(path, folderName), System.IO.Path.GetFileName(folder),
                    System.IO.Path.Combine(destination, folderName), overwrite);
            }
        }

        static void CopyFile(string path, string fileName, string destinationFolder, bool overwrite)
        {
            // When overwrite is false, an existing target file is skipped silently rather than
            // raising an error. When overwrite is true, File.Copy replaces it.
            if (System.IO.File.Exists(System.IO.Path.Combine(destinationFolder, fileName)) && !overwrite)
                return;

            System.IO.File.Copy(System.IO.Path.Combine(path, fileName),
                    System.IO.Path.Combine(destinationFolder, fileName), overwrite);
        }

        #endregion
    }
}
