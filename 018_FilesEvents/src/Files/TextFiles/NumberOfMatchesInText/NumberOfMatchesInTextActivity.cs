/*
 * Counts how often a text occurs in a project file and stores that count in a named workflow
 * variable. The constructor copies the generic activity's properties onto this instance, then maps
 * its ActivityParameters into NumberOfMatchesInTextParameters. RunSearchMatches calls SearchInFile
 * and writes the count into the variable list, adding the variable when it is absent. Failures
 * come back as error results instead of being thrown.
 */
using DataModels;
using Exceptions;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Translator;

namespace FilesEvents.Files.TextFiles.NumberOfMatchesInText
{
    class NumberOfMatchesInTextActivity : BaseActivity
    {

        #region Attributes

        NumberOfMatchesInTextParameters _parameters;

        #endregion

        #region Constructor
        
        public NumberOfMatchesInTextActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // Each public property of the source's runtime type needs a settable property of
                // the same name here, or GetProperty returns null and the call throws. The copy
                // must run first because ActivityParameters, read just below, is one of the copied
                // values.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<NumberOfMatchesInTextParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<NumberOfMatchesInTextParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunSearchMatches(List<Variable> variables, string projectPath, ILogger logger)
        {
            try
            {
                int count = 0;

                try
                {
                    // Only CustomException is caught here. An IOException from reading the file,
                    // or an ArgumentNullException from a null search text, reaches the outer catch
                    // and is reported as a variable-assignment error.
                    count = SearchInFile(_parameters._Path, projectPath,
                        _parameters._TextToSearch, _parameters.MatchUppercase);
                }
                catch (CustomException ex)
                {
                    return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,
                        default(Guid?), ex);
                }

                // An existing variable keeps its name and takes the new count; otherwise a new one
                // is added with the type that VariableExtensions.GetType derives from the int.
                if (variables.ContainsVariable(_parameters.NumberOfMatches))
                {
                    variables.ModifyVariable(count, _parameters.NumberOfMatches);
                }
                else
                {
                    var variable = new Variable(_parameters.NumberOfMatches,
                        VariableExtensions.GetType(count), count);

                    variables.AddVariable(variable);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,
                    default(Guid?),
                    new AssignVariableException( Localization.Translate("Files_ExceptionAssisgningVariable", "BasicPackageTranslator"), ex));
            }
        }

        #endregion
        #region Private methods

        int SearchInFile(string path, string projectPath, string textToSearch, bool matchUppercase)
        {
    
            string filePath = GetProjectFilePath(projectPath, path);

            if (!System.IO.File.Exists(filePath))
                throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));
    
            string text = System.IO.File.ReadAllText(filePath);

            RegexOptions rgxOptions = RegexOptions.IgnoreCase;

            if (matchUppercase)
                rgxOptions = RegexOptions.None;

            // Regex.Escape makes the search literal, so "a.b" does not match "axb". Matches do not
            // overlap: "aa" in "aaaa" counts 2. For "Cat cat CAT" and "cat", the count is 3 when
            // case is ignored and 1 when MatchUppercase is true.
            return Regex.Matches(text, Regex.Escape(textToSearch), rgxOptions).Count();
        }

        #endregion
    }
}
