/*
 * Extracts an archive as a workflow step. The constructor copies the generic activity's properties
 * and resolves variables into DecompressionParameters. RunDecompress checks that _Path combined
 * with _FileName exists, then passes that full path and the destination folder to
 * Decompress.DecompressMethod. Every outcome, including a missing file, is returned as an
 * ActivityResult.
 */
using DataModels;
using Exceptions.generic;
using FilesEvents.Files.Decompression.Methods;
using Logger;
using Parser;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.Decompression
{
    internal class DecompressionActivity : BaseActivity
    {
        #region Private attributes & Constructor

        private DecompressionParameters _parameters;

        public DecompressionActivity(BaseActivity activity, List<Variable> variables)
        {
            // Get activity info
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Each property of the passed activity must exist by name on this type. The copy
                // must come before parsing, since parsing reads the copied ActivityParameters.
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // Parse activity parameters (Basic type)
            DecompressionParameters activityParams = JsonActivityParser.MapJsonToClass<DecompressionParameters>(ActivityParameters);

            // Parse activity parameters (Complex type)
            this._parameters = JsonActivityParser.ParseActivity2<DecompressionParameters>(activityParams, variables);
        }

        #endregion

        public ActivityResult RunDecompress(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Decompress file
                if (File.Exists(Path.Combine(this._parameters._Path, this._parameters._FileName)))
                {
                    Decompress.DecompressMethod(Path.Combine(this._parameters._Path, this._parameters._FileName), this._parameters._DestinationFolder);

                }
                else
                {
                    // A missing archive is raised here, with the full path as the file name, so
                    // the catch below turns it into a failed result with the localized decompress
                    // message.
                    throw new FileNotFoundException(null, Path.Combine(this._parameters._Path, this._parameters._FileName));
                }

                return this.BuildActivityResult(true, false, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default);
            }
            catch (System.Exception ex)
            {
                // Error response
                return this.BuildActivityResult(false, true, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default, new FilesException(Translator.Localization.Translate("Files_ExceptionDecompressing"), ex));
            }
        }

    }
}
