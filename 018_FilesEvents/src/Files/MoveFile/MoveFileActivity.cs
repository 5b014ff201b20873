/*
 * Moves one file to another folder, keeping its name. The constructor copies the generic
 * activity's properties and parses its JSON into MoveFileParameters. RunMove checks that the
 * source exists, moves it, and reports the outcome as an ActivityResult.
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

namespace FilesEvents.Files.MoveFile
{
    class MoveFileActivity : BaseActivity
    {
        private MoveFileParameters _parameters;

        public MoveFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            MoveFileParameters parameters = JsonActivityParser.MapJsonToClass<MoveFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<MoveFileParameters>(parameters, variables, true);
        }

        public ActivityResult RunMove()
        {
            try
            {
                // A missing source is a normal false outcome that passes both next ids; it is not
                // treated as an error.
                if (!File.Exists(Path.Combine(_parameters._Path, _parameters._FileName)))
                {
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                }
                // Example: Path in, FileName a.txt and DestinationFolder out move in/a.txt to
                // out/a.txt. File.Move throws if out is missing or already holds a.txt, and the
                // catch turns that into an error result.
                File.Move(Path.Combine(_parameters._Path, _parameters._FileName), Path.Combine(_parameters._DestinationFolder, _parameters._FileName));
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException(Localization.Translate("Files_ExceptionAccessingFiles", "BasicPackageTranslator"), ex));
            }
        }
    }
}
