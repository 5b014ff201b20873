/*
 * Checks whether the file at Path combined with FileName exists and reports the answer as the
 * activity's result. The constructor copies the generic activity's properties and maps its
 * parameters. RunValidateFiles passes both next-activity ids to BuildActivityResult.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.ValidateFile
{
    class ValidateFileActivity : BaseActivity
    {
        #region Attributes

        ValidateFileParameters _parameters;

        #endregion

        #region Constructor

        public ValidateFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // Must run before ActivityParameters is mapped below, because that value arrives
                // through this copy.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<ValidateFileParameters>(this.ActivityParameters);


            _parameters = Parser.JsonActivityParser.ParseActivity2<ValidateFileParameters>(jsonParameters, variables, true);

        }
        #endregion

        #region Public methods

         
        public ActivityResult RunValidateFiles(List<Variable> variables, ILogger logger)
        {
            try
            {
                // File.Exists returns false for a directory, and a relative path is resolved
                // against the process's current directory. A null part makes Path.Combine throw,
                // which ends in the catch. A rooted _FileName replaces _Path entirely.
                var variableResult = System.IO.File.Exists(System.IO.Path.Combine(_parameters._Path, _parameters._FileName));

                // Return is true or false.
                return BuildActivityResult(variableResult, false, SingleOutput, 0,
                    _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0,
                    _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new FilesException(
                        Localization.Translate("Files_ExceptionValidating", "BasicPackageTranslator"), ex));
            }
        }


        #endregion
    }
}
