/*
 * Runs a regular expression over interpolated text and stores what it finds in the workflow's
 * variables. The constructor copies the shared activity settings onto this instance and parses the
 * event's own parameters. RunRegexFind then picks one match and group by one-based number and
 * writes the group text and, if asked, the whole match collection to output variables.
 * RegexGetGroupActivity later reads back that stored collection, and any exception becomes a
 * failed result with a RegexException.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Translator;
using static Extensions.VariableExtensions;

namespace RegexEvents.RegexFind
{
    class RegexFindActivity : BaseActivity
    {
        private readonly RegexFindParameters _parameters;


        public RegexFindActivity(BaseActivity activity, List<Variable> variables)
        {
            //Get all the common parameters (idActivity, idmodel, idNextActivity, etc)
            foreach (var prop in activity.GetType().GetProperties())
            {
                // Each property of the source activity is set by name on this object, so each one
                // must also exist here, or GetProperty returns null and the set throws.
                GetType().GetProperty(prop.Name)!.SetValue(this, prop.GetValue(activity, null), null);
            }

            //Map the event-specific parameters  we defined in the event class
            var actualParameters = JsonActivityParser.MapJsonToClass<RegexFindParameters>(ActivityParameters);

            //Parse ActivityParameters object to object with varables interpolated and parsed variables to its respectives types
            _parameters = JsonActivityParser.ParseActivity2<RegexFindParameters>(actualParameters, variables, true);
        }

        public ActivityResult RunRegexFind(List<Variable> variables, ILogger logger)
        {
            try
            {
                // IgnoreCase is the only option passed, and an invalid pattern or null text throws
                // here and ends in the catch below.
                var matchCollection = Regex.Matches(_parameters._Text, _parameters.RegularExpression, _parameters.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                // No match is a normal false outcome, not an error, and no variable is changed.
                if (matchCollection.Count() == 0)
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);

                // An empty match number means the first match, and the decrement turns the
                // one-based number into an index, so a value of 2 selects matchCollection[1].
                if(String.IsNullOrEmpty(_parameters.MatchNumber))
                    _parameters._MatchNumber = 1;
                _parameters._MatchNumber--;

                if (_parameters.OutputVariable != null) {
                    // Both range checks run before any write, so a bad match or group number
                    // leaves the variables unchanged, and the message shows the zero-based index.
                    if (matchCollection.Count <= _parameters._MatchNumber)
                        return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new RegexException($"{Localization.Translate("Regex_ExceptionMatchNumber", "BasicPackageTranslator")} {_parameters._MatchNumber}"));
                    if(matchCollection[_parameters._MatchNumber].Groups.Count <= _parameters._Group)
                        return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new RegexException($"{Localization.Translate("Regex_ExceptionGroupNumber", "BasicPackageTranslator")} {_parameters._Group}"));
                    // Group 0 is the whole match text, and an existing variable is overwritten
                    // while a missing one is added as a String variable.
                    if (variables.ContainsVariable(_parameters.OutputVariable))
                    {
                        variables.ModifyVariable(matchCollection[_parameters._MatchNumber].Groups[_parameters._Group].Value, _parameters.OutputVariable); //Modifying value of a already existing variable
                    }
                    else
                    {
                        //Creating a new variable
                        variables.AddVariable(new Variable(_parameters.OutputVariable, GlobalVariables.Globals.VariableTypes["String"], matchCollection[_parameters._MatchNumber].Groups[_parameters._Group].Value));
                    }
                }
                

                // Stores the whole MatchCollection rather than text, so RegexGetGroup can pick
                // other matches and groups later without searching again.
                if (_parameters.RegexOutputVariable != null)
                {
                    if (variables.ContainsVariable(_parameters.RegexOutputVariable))
                    {
                        variables.ModifyVariable(matchCollection, _parameters.RegexOutputVariable); //Modifying value of a already existing variable
                    }
                    else
                    {
                        //Creating a new variable
                        variables.AddVariable(new Variable(_parameters.RegexOutputVariable, VariableTypeDefinitions.VariableTypes["RegexResult"], matchCollection));
                    }
                }

                return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new RegexException(Localization.Translate("Regex_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }


    }
}
