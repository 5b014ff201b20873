/*
 * Appends text to a text file, optionally creating the file first. The constructor copies the
 * generic activity's properties and parses its JSON into ConcatenateInFileParameters. RunWrite
 * resolves the path through GetProjectFilePath, applies the CreateFile and AddNewLine flags, and
 * returns an ActivityResult.
 */
using DataModels;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using JsonActivityParser = Parser.JsonActivityParser;
using System.Reflection;
using Exceptions.specific.variables;
using Translator;

namespace FilesEvents.Files.TextFiles.ConcatenateInFile
{
    class ConcatenateInFileActivity : BaseActivity
    {
        private ConcatenateInFileParameters _parameters;

        public ConcatenateInFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            ConcatenateInFileParameters parameters = JsonActivityParser.MapJsonToClass<ConcatenateInFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<ConcatenateInFileParameters>(parameters, variables, true);
        }




        public ActivityResult RunWrite(string projectPath, ILogger logger)
        {
            try
            {
                this.ConcatenateInFile(_parameters._Path, projectPath, this._parameters._TextToWrite, this._parameters.CreateFile, this._parameters.AddNewLine);
                return BuildActivityResult(true, false, this.SingleOutput, 0, this._parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Keeps only the message of the caught exception.
                return BuildActivityResult(false, true, this.SingleOutput, 0, this._parameters.IdNextActivityTrue, null, new FilesException(ex.Message));
            }
        }




        private void ConcatenateInFile(string path, string projectPath, string textToWrite, bool createFile, bool addNewLine)
        {
            path = GetProjectFilePath(projectPath, path);

            
            // Three cases: a missing file is created only when createFile is set, a missing file
            // is otherwise an error, and an existing file is appended to.
            if (!File.Exists(path))
            {
                if (createFile)
                {
                    // A new file gets the text alone, with no leading newline even when addNewLine
                    // is set; its folder must already exist.
                    File.WriteAllText(path, textToWrite);
                }
                else
                {
                    throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));
                }
            }
            else
            {
                // Example: the file holds abc and the text is def. With addNewLine the file
                // becomes abc, a line break, then def; without it, abcdef. The break goes before
                // the text, so the last line is never terminated.
                if (addNewLine)
                {
                    File.AppendAllText(path, Environment.NewLine + textToWrite);
                }
                else
                {
                    File.AppendAllText(path, textToWrite);
                }
            }

            
        }

    }
}
