/*
 * Tests whether a regular expression matches interpolated text and picks the next activity from
 * the answer. The constructor copies the shared activity settings and parses the parameters.
 * RunRegexMatch then makes one IsMatch call and writes no variables.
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

namespace RegexEvents.RegexMatch
{
    class RegexMatchActivity : BaseActivity
    {
        private readonly RegexMatchParameters _parameters;


        public RegexMatchActivity(BaseActivity activity, List<Variable> variables)
        {
            //Get all the common parameters (idActivity, idmodel, idNextActivity, etc)
            foreach (var prop in activity.GetType().GetProperties())
            {
                // Properties are copied by name, so each property of the source activity must also
                // exist on this type.
                GetType().GetProperty(prop.Name)!.SetValue(this, prop.GetValue(activity, null), null);
            }

            //Map the event-specific parameters  we defined in the event class
            var actualParameters = JsonActivityParser.MapJsonToClass<RegexMatchParameters>(ActivityParameters);

            //Parse ActivityParameters object to object with varables interpolated and parsed variables to its respectives types
            _parameters = JsonActivityParser.ParseActivity2(actualParameters, variables, true);
        }

        public ActivityResult RunRegexMatch(List<Variable> variables, ILogger logger)
        {
            try
            {
                // A match anywhere in the text counts. Only the true id is passed on success, and
                // only the false id otherwise.
                if (Regex.IsMatch(_parameters._Text, _parameters.RegularExpression, _parameters.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None))
                    return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
                else
                    return BuildActivityResult(false, false, SingleOutput,0, null, _parameters.IdNextActivityFalse);
            }
            catch (Exception e)
            {
                // A bad pattern or null text ends here, passing both ids and the wrapped
                // exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new RegexException(Localization.Translate("Regex_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }


    }
}
