/*
 * Empties an existing text file. The constructor copies the generic activity's properties and
 * parses its JSON into CleanFileParameters. RunClean resolves the path through GetProjectFilePath,
 * truncates the file, and reports the outcome as an ActivityResult.
 */
using System.Collections.Generic;
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using System.IO;
using JsonActivityParser = Parser.JsonActivityParser;
using System.Reflection;
using Exceptions.specific.variables;
using Translator;

namespace FilesEvents.Files.TextFiles.CleanFile
{
    class CleanFileActivity : BaseActivity
    {
        private CleanFileParameters _parameters;

        public CleanFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            CleanFileParameters parameters = JsonActivityParser.MapJsonToClass<CleanFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<CleanFileParameters>(parameters, variables, true);
        }




        public ActivityResult RunClean(string projectPath, ILogger logger)
        {
            try
            {
                this.CleanFile(_parameters._Path, projectPath);
                return BuildActivityResult(true, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Only the message survives; the caught exception is not attached as an inner
                // exception.
                return BuildActivityResult(false, true, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, null, new FilesException(ex.Message));
            }
        }




        private void CleanFile(string path, string projectPath)
        {
            // path is replaced by GetProjectFilePath's result for the project path, so the check
            // and the write below both use the resolved path.
            path = GetProjectFilePath(projectPath, path);
            
            // This check makes a missing file fail instead of being created by WriteAllText.
            if (!File.Exists(path)) throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));
            // Writing null leaves the file at zero length.
            File.WriteAllText(path, null);

        }

    }
}
