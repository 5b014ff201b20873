/*
 * Splits a string into a new string list during a run: the constructor builds the typed activity
 * and parses its settings against the variables, and RunSplit stores the pieces under Output and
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

namespace ListEvents.Split
{
    public class SplitActivity : BaseActivity
    {
        private SplitParameters _parameters;
        public SplitActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<SplitParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunSplit(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The underscored values are the ones split, not the raw StringVariable and
                // Delimiter settings.
                var isTrue = SplitMethod(ref variables, _parameters._StringVariable, _parameters._Delimiter, _parameters.Output);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool SplitMethod(ref List<Variable> variables, string text, string delimiter, string output)
        {
            // string.Split keeps empty pieces, so "a,,b" with "," gives "a", "", "b"; a null or
            // empty delimiter yields the whole text as one item, and a null text throws and
            // RunSplit turns that into a failed result.
            var result = text.Split(delimiter).ToList();

            BasicMethods.AddOutputListVariable(ref variables, result, output, GlobalVariables.Globals.VariableTypes["String"]);

            return true;
        }
    }
}
