/*
 * Deletes one file as a workflow step. The constructor copies the generic activity's properties
 * and resolves variables into DeleteFileParameters, and RunDelete removes _Path combined with
 * _FileName. A file that is not there counts as success; only an exception from the check or the
 * delete gives a failed result.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.DeleteFile
{
    internal class DeleteFileActivity : BaseActivity
    {
        #region Private attributes & Constructor

        private DeleteFileParameters _parameters;

        public DeleteFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Get activity info
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Each property of the passed activity must exist by name on this type. The copy
                // must precede parsing, which reads the copied ActivityParameters.
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // Parse activity parameters (Basic type)
            DeleteFileParameters activityParams = JsonActivityParser.MapJsonToClass<DeleteFileParameters>(ActivityParameters);

            // Parse activity parameters (Complex type)
            this._parameters = JsonActivityParser.ParseActivity2<DeleteFileParameters>(activityParams, variables);
        }

        #endregion

        public ActivityResult RunDelete(List<Variable> variables, ILogger logger)
        {
            
            try
            {
                // Delete file
                if (File.Exists(Path.Combine(this._parameters._Path, this._parameters._FileName)))
                {
                    File.Delete(Path.Combine(this._parameters._Path, this._parameters._FileName));
                    
                }


                // Reached both after deleting and when no file was found, so the step succeeds
                // either way.
                return this.BuildActivityResult(true, false, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default);
            }
            catch (System.Exception ex)
            {
                // Error response
                return this.BuildActivityResult(false, true, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default, new FilesException(Translator.Localization.Translate("Files_ExceptionDeleting"), ex));

            }
        }

    }

    
}
