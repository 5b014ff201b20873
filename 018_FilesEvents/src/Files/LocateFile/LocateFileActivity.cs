/*
 * Searches for files through Locate.LocateFile and stores the matches in a list variable. The
 * constructor copies the generic activity's properties and parses its JSON into
 * LocateFileParameters. RunLocate then ends in one of three ways: no match, matches saved, or any
 * exception turned into an error result.
 */
using System;
using System.Collections.Generic;
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using FilesEvents.Methods;
using JsonActivityParser = Parser.JsonActivityParser;
using System.Reflection;
using Exceptions.specific.variables;
using Translator;

namespace FilesEvents.Files.LocateFile
{
    class LocateFileActivity : BaseActivity
    {
        private LocateFileParameters _parameters;

        public LocateFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            LocateFileParameters parameters = JsonActivityParser.MapJsonToClass<LocateFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<LocateFileParameters>(parameters, variables, true);
        }

        public ActivityResult RunLocate(List<Variable> variables, ILogger logger)
        {
            try
            {
                List<string> files = Locate.LocateFile(_parameters._InitialFolder, _parameters._FileName);
                // An empty result is a normal outcome, not an error: both next ids are passed and
                // the variable is left untouched.
                if (files.Count == 0)
                {
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                }
                // Updating first and adding only on VariableNotFoundException keeps one variable
                // per name; any other exception from either call falls through to the outer catch.
                try
                {
                    variables.ModifyVariable(files, _parameters.VariableName);
                }
                catch (VariableNotFoundException)
                {
                    // The new variable is flagged IsList with the String type, matching the
                    // List<string> it holds.
                    var newVariable = new Variable
                    {
                        Name = _parameters.VariableName,
                        Value = files,
                        IsList = true,
                        ExpandedType = Globals.VariableTypes["String"]
                    };

                    variables.AddVariable(newVariable);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionLocatingFiles", "BasicPackageTranslator"), ex));
            }
        }
    }
}
