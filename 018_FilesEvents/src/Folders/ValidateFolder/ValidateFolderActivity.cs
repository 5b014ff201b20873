/*
 * Checks whether Path\FolderName exists as a folder for the ValidateFolder event and routes the
 * flow by the answer, reading nothing else and changing nothing on disk; exceptions become an
 * error result with both next-activity ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using Logger;
using Exceptions.generic;
using JsonActivityParser = Parser.JsonActivityParser;
using Translator;

namespace FilesEvents.Folders.ValidateFolder
{
    class ValidateFolderActivity : BaseActivity
    {
        private ValidateFolderParameters _parameters;

        public ValidateFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            ValidateFolderParameters parameters = JsonActivityParser.MapJsonToClass<ValidateFolderParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<ValidateFolderParameters>(parameters, variables, true);
        }

        public ActivityResult RunValidateFolders(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Directory.Exists returns false rather than throwing for a missing folder, a file
                // of that name, an invalid path or one it cannot access, so all of these take the
                // false branch; Path.Combine does throw on a null part, which the catch turns into
                // an error.
                var variableResult = Directory.Exists(Path.Combine(_parameters._Path, _parameters._FolderName));

                // Return is true or false.
                return BuildActivityResult(variableResult, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException(Localization.Translate("Files_ExceptionValidating", "BasicPackageTranslator"), ex));
            }
        }
    }
}
