/*
 * Copies one file into a destination folder as a workflow step. The constructor copies the generic
 * activity's properties and resolves the parameters, RunCopy calls the private CopyFile, and the
 * outcome comes back as a success or failure ActivityResult.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.CopyFile
{
    internal class CopyFileActivity : BaseActivity
    {
        #region Private attributes & Constructor

        private CopyFileParameters _parameters;

        public CopyFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Get activity info
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Each property of the passed activity must exist by name on this type. The copy
                // must come before parsing, since it supplies ActivityParameters.
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // Parse activity parameters (Basic type)
            CopyFileParameters activityParams = JsonActivityParser.MapJsonToClass<CopyFileParameters>(ActivityParameters);

            // Parse activity parameters (Complex type)
            this._parameters = JsonActivityParser.ParseActivity2<CopyFileParameters>(activityParams, variables);
        }
        #endregion

        #region Methods

        public ActivityResult RunCopy(string projectPath, ILogger logger)
        {
            try
            {
                // Copy file 
                CopyFile(this._parameters._Path, projectPath, this._parameters._DestinationFolder, this._parameters.Overwrite);


                return this.BuildActivityResult(true, false, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default);
            }
            catch (System.Exception ex)
            {
                // Error response
                return this.BuildActivityResult(false, true, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default, new FilesException(Translator.Localization.Translate("Files_ExceptionCopying"), ex));
            }
        }

        private void CopyFile(string path, string projectPath, string destinationFolder, bool overwrite)
        {
            // The base class resolves the source against the project path, while the target name
            // uses only the file name part of path; for example, path "data\report.csv" and
            // destinationFolder "C:\out" give the target "C:\out\report.csv".
            string projectFilePath = base.GetProjectFilePath(projectPath, path);

            if (File.Exists(Path.Combine(destinationFolder, Path.GetFileName(path))))
            {
                // When the target exists and overwrite is false, the copy is skipped and RunCopy
                // still reports success.
                if (!overwrite)
                {
                    return;
                }
            }

            if (!Directory.Exists(destinationFolder))
                Directory.CreateDirectory(destinationFolder);

            File.Copy(projectFilePath, Path.Combine(destinationFolder, Path.GetFileName(path)), overwrite);


        }
        #endregion

    }
}
