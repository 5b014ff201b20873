/*
 * Lists the names of the files in one folder and stores them in a workflow variable. The
 * constructor copies the generic activity's properties and parses its JSON into
 * GetFilesParameters. RunGetFilesMethod calls the static GetFiles helper, which writes into the
 * shared variable list, and turns success or any exception into an ActivityResult.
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

namespace FilesEvents.Files.GetFiles
{
    class GetFilesActivity : BaseActivity
    {
        private GetFilesParameters _parameters;

        public GetFilesActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            GetFilesParameters parameters = JsonActivityParser.MapJsonToClass<GetFilesParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<GetFilesParameters>(parameters, variables, true);
        }

        public ActivityResult RunGetFilesMethod(List<Variable> variables, ILogger logger)
        {
            try
            {
                GetFiles(variables, _parameters._Path, _parameters.VariableName);
                return BuildActivityResult(true, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionAccessingFiles", "BasicPackageTranslator"), ex));
            }
        }

        /// <summary>
        /// Only files directly inside path are listed, as bare names without the folder: a folder
        /// holding a.txt, b.csv and a subfolder x gives [a.txt, b.csv]. A missing folder is not an
        /// error; it yields an empty list, which still overwrites or creates the variable. The
        /// method always returns true, and the caller ignores that value.
        /// </summary>
        private static bool GetFiles(List<Variable> variables, string path, string variable)
        {
            var files = new List<string>();
            if (Directory.Exists(path))
            {
                DirectoryInfo d = new DirectoryInfo(path);
                FileInfo[] Files = d.GetFiles();
                for (int i = 0; i < Files.Length; i++)
                {
                    files.Add(Files[i].Name);
                }
            }
            // An existing variable of that name receives the new list; otherwise a new
            // String-typed variable is added.
            if (variables.ContainsVariable(variable))
            {
                variables.ModifyVariable(files, variable);
            }
            else
            {
                variables.AddVariable(new Variable(variable, Globals.VariableTypes["String"], files, false, true));
            }
            return true;
        }

    }
}
