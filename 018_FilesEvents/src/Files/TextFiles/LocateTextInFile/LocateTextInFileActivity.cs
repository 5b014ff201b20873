/*
 * Checks whether a text file contains a given string and branches on the answer. The constructor
 * copies the generic activity's properties and parses its JSON into LocateTextInFileParameters.
 * RunLocate calls LocateTextInFile, which resolves the path through GetProjectFilePath, reads the
 * whole file and searches it. RunLocate then maps found, not found and any exception to three
 * kinds of ActivityResult.
 */
using System;
using System.Collections.Generic;
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using System.IO;
using JsonActivityParser = Parser.JsonActivityParser;
using System.Reflection;
using System.Linq;
using Translator;

namespace FilesEvents.Files.TextFiles.LocateTextInFile
{
    class LocateTextInFileActivity : BaseActivity
    {
        private LocateTextInFileParameters _parameters;

        public LocateTextInFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            LocateTextInFileParameters parameters = JsonActivityParser.MapJsonToClass<LocateTextInFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<LocateTextInFileParameters>(parameters, variables, true);
        }




        public ActivityResult RunLocate(string projectPath, ILogger logger)
        {
            try
            {
                bool response = LocateTextInFile(this._parameters._Path, projectPath, this._parameters._TextToSearch, this._parameters.MatchUppercase);
                // Not found is a normal false outcome that passes both next ids; only exceptions,
                // such as a missing file, become error results.
                if (response)
                    return BuildActivityResult(true, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, null);
                else
                    return BuildActivityResult(false, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, this._parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, this._parameters.IdNextActivityFalse, new FilesException(ex.Message));
            }

        }

        private bool LocateTextInFile(string path, string projectPath, string textToSearch, bool matchUppercase)
        {
            path = GetProjectFilePath(projectPath, path);

            if (!File.Exists(path)) throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));

            string content = File.ReadAllText(path);
            // The comparison is ordinal either way and ignores case by default; MatchUppercase
            // makes it case-sensitive. Example: with content Hello World and search text hello,
            // the text is found when MatchUppercase is false and not found when it is true.
            StringComparison comparer = StringComparison.OrdinalIgnoreCase;
            if(matchUppercase)
            {
                comparer = StringComparison.Ordinal;
            }
            
            // An empty search text always counts as found; a null one throws and becomes an error
            // result.
            if (content.Contains(textToSearch, comparer)) return true;
            else
                return false;
        }
    }
}
