/*
 * Trims the strings of a list variable during a run: the constructor builds the typed activity and
 * parses its settings, and RunTrim applies the chosen trim through BasicMethods.MapStringList and
 * reports the outcome as an ActivityResult.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Trim
{
    public class TrimActivity : BaseActivity
    {
        private TrimParameters _parameters;
        /// <summary>
        /// Copying every public property first matters because the mapping below reads
        /// ActivityParameters.
        /// </summary>
        public TrimActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<TrimParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunTrim(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = TrimMethod(ref variables, _parameters.VariableName, _parameters.TrimType);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                // Other exceptions are wrapped in a ListException with a translated generic
                // message; both catch paths still go to IdNextActivityTrue.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool TrimMethod(ref List<Variable> variables, string variableName, string trimType)
        {
            // Only "Start" and "End" trim one side, so "  a  " gives "a  " or "  a"; any other
            // value, including the default "Start & End", trims both.
            BasicMethods.MapStringList(variables, variableName, s => trimType switch
            {
                "Start" => s.TrimStart(),
                "End" => s.TrimEnd(),
                _ => s.Trim()
            });

            return true;
        }
    }
}
