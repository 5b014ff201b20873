/*
 * Reads a match collection saved earlier by the find event and copies one group's text into a
 * String variable. The constructor copies shared activity settings and parses this event's
 * parameters. RunRegexGetGroup then looks up the input variable, turns the one-based match number
 * into an index, checks the match and group bounds, and writes the output. Failures come back as
 * results with a RegexException and no false branch id.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Translator;
using static Extensions.VariableExtensions;

namespace RegexEvents.RegexGetGroup
{
    class RegexGetGroupActivity : BaseActivity
    {
        private readonly RegexGetGroupParameters _parameters;


        public RegexGetGroupActivity(BaseActivity activity, List<Variable> variables)
        {
            //Get all the common parameters (idActivity, idmodel, idNextActivity, etc)
            foreach (var prop in activity.GetType().GetProperties())
            {
                // Each property of the source activity must exist on this type under the same
                // name, or the null-forgiven lookup throws.
                GetType().GetProperty(prop.Name)!.SetValue(this, prop.GetValue(activity, null), null);
            }

            //Map the event-specific parameters  we defined in the event class
            var actualParameters = JsonActivityParser.MapJsonToClass<RegexGetGroupParameters>(ActivityParameters);

            //Parse ActivityParameters object to object with varables interpolated and parsed variables to its respectives types
            _parameters = JsonActivityParser.ParseActivity2(actualParameters, variables, true);
        }

        public ActivityResult RunRegexGetGroup(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The cast throws when the variable's value is not a MatchCollection, and the
                // catch below turns that into a failed result.
                MatchCollection matchCollection = (MatchCollection)variables.GetVariable(_parameters.RegexInputVariable).Value;
                // An empty match number means the first match, and after the decrement a value of
                // 3 reads matchCollection[2].
                if(String.IsNullOrEmpty(_parameters.MatchNumber))
                    _parameters._MatchNumber = 1;
                _parameters._MatchNumber--;
                // Bounds are checked before any write, so an out-of-range number leaves the
                // variables unchanged, and the message reports the zero-based index.
                if (matchCollection.Count <= _parameters._MatchNumber)
                {
                    var nextActivity = _parameters.IdNextActivityTrue;
                    return BuildActivityResult(false, true, SingleOutput,0, nextActivity,null, new RegexException($"{Localization.Translate("Regex_ExceptionMatchNumber", "BasicPackageTranslator")} {_parameters._MatchNumber}"));
                }
                if (matchCollection[_parameters._MatchNumber].Groups.Count <= _parameters._Group)
                {
                    var nextActivity = _parameters.IdNextActivityTrue;
                    return BuildActivityResult(false, true, SingleOutput, 0, nextActivity, null, new RegexException($"{Localization.Translate("Regex_ExceptionGroupNumber", "BasicPackageTranslator")} {_parameters._Group}"));
                }
                // Overwrites an existing variable in place, or else adds a new String variable
                // holding the group text.
                if (variables.ContainsVariable(_parameters.OutputVariable))
                {
                    variables.ModifyVariable(matchCollection[_parameters._MatchNumber].Groups[_parameters._Group].Value, _parameters.OutputVariable); //Modifying value of a already existing variable
                }
                else
                {
                    //Creating a new variable
                    variables.AddVariable(new Variable(_parameters.OutputVariable, GlobalVariables.Globals.VariableTypes["String"], matchCollection[_parameters._MatchNumber].Groups[_parameters._Group].Value));
                }
                return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new RegexException(Localization.Translate("Regex_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        /// <summary>
        /// Follows the same modify-or-add rule, building a non-list, non-table, non-internal String
        /// variable field by field. It returns true on every path, so the result does not show
        /// which branch ran.
        /// </summary>
        public static bool CreateVariable(ref List<Variable> variables, string name, string value)
        {
            if (variables.ContainsVariable(name))
                variables.ModifyVariable(value, name);
            else
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.IsList = false;
                variable.IsTable = false;
                variable.ExpandedType = GlobalVariables.Globals.VariableTypes["String"];
                variable.IsInternal = false;
                variable.Value = value;
                variables.AddVariable(variable);
            }
            return true;
        }

    }
}
