/*
 * Searches a folder tree for folders matching a name and stores their full paths in a list
 * variable, for the LocateFolder event. RunLocate takes the false branch when nothing matches,
 * leaving the variable untouched, and otherwise overwrites or creates the variable and takes the
 * true branch; exceptions become an error result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using FilesEvents.Methods;
using JsonActivityParser = Parser.JsonActivityParser;
using Exceptions.specific.variables;
using Translator;

namespace FilesEvents.Folders.LocateFolder
{
    class LocateFolderActivity : BaseActivity
    {
        private LocateFolderParameters _parameters;

        public LocateFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            LocateFolderParameters parameters = JsonActivityParser.MapJsonToClass<LocateFolderParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<LocateFolderParameters>(parameters, variables, true);
        }

        public ActivityResult RunLocate(List<Variable> variables, ILogger logger)
        {
            try
            {
                // FolderName acts as a search pattern at every level below InitialFolder: with
                // C:\root holding logs and a\logs, "logs" yields C:\root\logs and C:\root\a\logs,
                // and "log*" matches them as well. A missing InitialFolder throws and ends in the
                // catch.
                List<string> folders = Locate.LocateFolder(_parameters._InitialFolder, _parameters._FolderName);
                if (folders.Count == 0)
                {
                    // No exception is attached, so finding nothing is a normal outcome routed by
                    // the false-branch id.
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                }
                try
                {
                    // An existing variable of this name is replaced; VariableNotFoundException is
                    // the signal to create it instead.
                    variables.ModifyVariable(folders, _parameters.VariableName);
                }
                catch (VariableNotFoundException)
                {
                    // The new variable is marked as a list of strings, matching the List<string>
                    // stored in it.
                    variables.AddVariable(new Variable
                    {
                        Name = _parameters.VariableName,
                        Value = folders,
                        IsList = true,
                        ExpandedType = Globals.VariableTypes["String"]
                    });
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
