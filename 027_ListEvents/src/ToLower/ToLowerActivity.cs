/*
 * Lowercases a list variable during a run: the constructor builds the typed activity and parses
 * its settings against the variables, and RunToLower applies ToLower through
 * BasicMethods.MapStringList and reports the outcome as an ActivityResult.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.ToLower
{
    public class ToLowerActivity : BaseActivity
    {
        private ToLowerParameters _parameters;
        /// <summary>
        /// Each public property of the source activity is copied first, since the mapping below
        /// reads ActivityParameters.
        /// </summary>
        public ToLowerActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ToLowerParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunToLower(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = ToLowerMethod(ref variables, _parameters.VariableName);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                // Errors continue to the same next activity as success, flagged and carrying the
                // exception; other exceptions are wrapped in a ListException with a translated
                // generic message.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool ToLowerMethod(ref List<Variable> variables, string variableName)
        {
            // ToLower() without a culture follows the current culture's casing rules, so results
            // can differ between machines.
            BasicMethods.MapStringList(variables, variableName, s => s.ToLower());

            return true;
        }
    }
}
