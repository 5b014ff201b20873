/*
 * Reads the whole of a project file into a string variable. The constructor copies the generic
 * activity's properties onto this instance and maps ActivityParameters into
 * ReadTextFileParameters. RunRead calls ReadFileText and turns the outcome into a success or error
 * result.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.TextFiles.ReadTextFile
{
    class ReadTextFileActivity : BaseActivity
    {

        #region Attributes

        ReadTextFileParameters _parameters;

        #endregion

        #region Constructor
        
        public ReadTextFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // The property copy must come before ActivityParameters is read below. A source
                // property with no settable counterpart here makes this line throw.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<ReadTextFileParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<ReadTextFileParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunRead(List<Variable> variables, string projectPath,  ILogger logger)
        {
            try
            {
                ReadFileText(variables, _parameters._Path, projectPath, _parameters.TextVariableName);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                // Any failure, a missing file included, becomes an error result holding a new
                // FilesException built from the message alone. The original exception type and
                // stack trace are not kept.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,
                    default(Guid?), new FilesException(ex.Message));
            }
        }

        #endregion
        #region Private methods

        void ReadFileText(List<Variable> variables, string path, string projectPath, string textVariableName)
        {

            string filePath = GetProjectFilePath(projectPath, path);

            if (!File.Exists(filePath))
                throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));

            // ReadAllText loads the entire file into one string, detecting the encoding from a
            // byte-order mark and falling back to UTF-8.
            var variableValue = File.ReadAllText(filePath);

            // Updates the variable if it exists; otherwise creates it with the "String" type taken
            // from the global type table.
            if (variables.ContainsVariable(textVariableName))
                VariableExtensions.ModifyVariable(variables, variableValue, textVariableName);
            else
                variables.AddVariable(new Variable(textVariableName, GlobalVariables.Globals.VariableTypes["String"], variableValue));
        }

        #endregion
    }
}
