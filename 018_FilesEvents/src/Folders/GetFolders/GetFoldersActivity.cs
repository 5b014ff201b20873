/*
 * Lists the immediate subfolders of a path into a workflow variable for the GetFolders event. The
 * constructor copies the activity's properties and resolves parameters against the variables.
 * RunGetFoldersMethod calls the static GetFolders helper, which writes into the list it is given,
 * and maps any exception to an error result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using JsonActivityParser = Parser.JsonActivityParser;
using Translator;

namespace FilesEvents.Folders.GetFolders
{
    class GetFoldersActivity : BaseActivity
    {
        private GetFoldersParameters _parameters;

        public GetFoldersActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                // Each public property of the source's runtime type must exist and be writable on
                // this class, or this line throws.
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            GetFoldersParameters parameters = JsonActivityParser.MapJsonToClass<GetFoldersParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<GetFoldersParameters>(parameters, variables, true);
        }

        public ActivityResult RunGetFoldersMethod(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The helper's bool is not read; success is reported whenever it returns without
                // throwing.
                GetFolders(variables, _parameters._Path, _parameters.VariableName);
                return BuildActivityResult(true, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionAccessingFiles", "BasicPackageTranslator"), ex));
            }
        }

        /// <summary>
        /// Stores folder names only, not full paths, and only one level deep: for C:\data holding a
        /// and b\c the variable becomes [a, b]. A missing or null path is not an error; the
        /// variable is still set, to an empty list.
        /// </summary>
        private static bool GetFolders(List<Variable> variables, string path, string variable)
        {
            var folders = new List<string>();
            if (Directory.Exists(path))
            {
                foreach (DirectoryInfo folder in new DirectoryInfo(path).GetDirectories())
                {
                    folders.Add(folder.Name);
                }
            }
            // An existing variable is overwritten with the new list; otherwise a new one is added
            // under that name with the String type.
            if (variables.ContainsVariable(variable))
            {
                variables.ModifyVariable(folders, variable);
            }
            else
            {
                variables.AddVariable(new Variable(variable, Globals.VariableTypes["String"], folders, false, true));
            }
            return true;
        }
    }
}
