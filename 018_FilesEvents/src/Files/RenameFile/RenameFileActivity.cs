/*
 * Renames one file in place. The constructor copies the generic activity's properties and parses
 * its JSON into RenameFileParameters. RunRename checks that the file exists, renames it within its
 * own folder, and reports the outcome as an ActivityResult.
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
using Exceptions.specific.variables;
using Translator;

namespace FilesEvents.Files.RenameFile
{
    class RenameFileActivity : BaseActivity
    {
        private RenameFileParameters _parameters;

        public RenameFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            RenameFileParameters parameters = JsonActivityParser.MapJsonToClass<RenameFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<RenameFileParameters>(parameters, variables, true);
        }




        public ActivityResult RunRename()
        {
            try
            {

                // Unlike MoveFile, a missing file produces an error result carrying an
                // untranslated FilesException, not a plain false outcome.
                if (!File.Exists(Path.Combine(_parameters._Path, _parameters._FileName)))
                {
                    return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException($"The file {Path.Combine(_parameters._Path, _parameters._FileName)} does not exist and can't be renamed"));
                }

                var file = new FileInfo(Path.Combine(_parameters._Path, _parameters._FileName));
                // Example: Path docs, FileName old.txt and NewFileName new.txt give docs/new.txt.
                // MoveTo throws if that name is already taken. A rooted NewFileName makes
                // Path.Combine drop the folder, so the file is moved to that path instead.
                file.MoveTo(Path.Combine(file.Directory.FullName, _parameters._NewFileName));
                
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
                
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionRenamingFile", "BasicPackageTranslator"), ex));
            }
        }
    }
}
