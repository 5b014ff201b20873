/*
 * Builds a compress step from a generic activity and runs it. The constructor copies the
 * activity's properties onto this instance, then parses its parameter JSON and resolves variables
 * into CompressFilesParameters. RunCompress hands the resolved values to Compress.CompressFiles
 * and returns the outcome as an ActivityResult instead of throwing.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.Reflection;
using FilesEvents.Methods;
using Translator;

namespace FilesEvents.Files.CompressFiles
{
    internal class CompressFilesActivity : BaseActivity
    {
        #region Private attributes & Constructor

        private CompressFilesParameters _parameters;

        public CompressFilesActivity(BaseActivity activity, List<Variable> variables)
        {
            // Get activity info
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property of the incoming activity onto the same-named
                // property here, so each one must exist with a setter on this type. This must run
                // before parsing, because parsing reads the copied ActivityParameters.
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // Parse activity parameters (Basic type)
            CompressFilesParameters activityParams = JsonActivityParser.MapJsonToClass<CompressFilesParameters>(ActivityParameters);

            // Parse activity parameters (Complex type)
            this._parameters = JsonActivityParser.ParseActivity2<CompressFilesParameters>(activityParams, variables);
        }
        #endregion

        #region Methods

        public ActivityResult RunCompress(List<Variable> variables, ILogger logger)
        {
            // Any exception from compressing is caught below and becomes a failed result, wrapped
            // in a FilesException with a localized message.
            try
            {
                // Zip a single file or multiple files
               Compress.CompressFiles(this._parameters._Path, this._parameters._FileNames, this._parameters._DestinationFolder,this._parameters._ZipName,this._parameters.CompressFormat);
                
                return this.BuildActivityResult(true, false, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default);
            }
            catch (System.Exception ex)
            {
                // Error response
                return this.BuildActivityResult(false, true, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default, new FilesException(Translator.Localization.Translate("Files_ExceptionCompressing"), ex));
            }
        }
        #endregion

    }
}
