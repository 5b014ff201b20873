/*
 * Replaces the first, last or every match of a pattern in interpolated text and stores the new
 * string in an output variable. The constructor copies shared activity settings and parses
 * parameters. RunRegexReplace then calls ReplaceRegex and writes its result, and any exception
 * becomes a failed result with a RegexException.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DataModels;
using Logger;
using Exceptions.generic;
using Parser;
using static Extensions.VariableExtensions;
using BasicPackageCommonData;
using Translator;

namespace RegexEvents.RegexReplace
{
    class RegexReplaceActivity : BaseActivity
    {
        private readonly RegexReplaceParameters _parameters;


        public RegexReplaceActivity(BaseActivity activity, List<Variable> variables)
        {
            //Get all the common parameters (idActivity, idmodel, idNextActivity, etc)
            foreach (var prop in activity.GetType().GetProperties())
            {
                // Properties are copied by name, so each property of the source activity must
                // exist on this type.
                GetType().GetProperty(prop.Name)!.SetValue(this, prop.GetValue(activity, null), null);
            }

            //Map the event-specific parameters  we defined in the event class
            var actualParameters = JsonActivityParser.MapJsonToClass<RegexReplaceParameters>(ActivityParameters);

            //Parse ActivityParameters object to object with varables interpolated and parsed variables to its respectives types
            _parameters = JsonActivityParser.ParseActivity2(actualParameters, variables, true);
        }

        public ActivityResult RunRegexReplace(List<Variable> variables, ILogger logger)
        {
            try
            {
                var result = ReplaceRegex(_parameters._Text, _parameters.RegularExpression, _parameters._Replacement, _parameters.Replace_Option, _parameters.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                // Null comes only from an option outside the three handled cases. A pattern with
                // no match still succeeds and gives back the text unchanged.
                if (result == null)
                    return BuildActivityResult(false, false, SingleOutput,0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                // With no output variable, the replacement is computed but not stored.
                if(_parameters.OutputVariable != null)
                    if(variables.ContainsVariable(_parameters.OutputVariable!))
                        variables.ModifyVariable(result, _parameters.OutputVariable!);
                    else
                        variables.AddVariable(new Variable(_parameters.OutputVariable!, VariableTypeDefinitions.VariableTypes["RegexResult"], result));
                return BuildActivityResult(true,false,false, 0, _parameters.IdNextActivityTrue,null);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false,true,SingleOutput,0,_parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new RegexException(Localization.Translate("Regex_ExceptionGeneric", "BasicPackageTranslator"),e));
            }
        }

        private static string ReplaceRegex(string input, string pattern, string replacement, REPLACE_OPTIONS option, RegexOptions options)
        {
            // A missing replacement deletes the matched text.
            if (replacement == null)
                replacement = string.Empty;

            // For input "a1b2", pattern "\d" and replacement "#": first gives "a#b2", last gives
            // "a1b#", and all gives "a#b#".
            switch (option)
            {
                case REPLACE_OPTIONS.REPLACE_FIRST:
                    var match = Regex.Match(input, pattern, options);
                    // Match.Result expands substitutions such as $1 against this match, and then
                    // the match's span is cut out and the result is inserted at the same index.
                    return match.Success ? input.Remove(match.Index, match.Length).Insert(match.Index, match.Result(replacement)) : input;

                case REPLACE_OPTIONS.REPLACE_LAST:
                    var matches = Regex.Matches(input, pattern, options);
                    if (matches.Count == 0)
                        return input;
                    // The last match is taken from the full collection, so every match is found
                    // first.
                    var lastMatch = matches[^1];
                    return input.Remove(lastMatch.Index, lastMatch.Length).Insert(lastMatch.Index, lastMatch.Result(replacement));

                case REPLACE_OPTIONS.REPLACE_ALL:
                    return Regex.Replace(input, pattern, replacement, options);
            }
            return null;
        }


    }
}
