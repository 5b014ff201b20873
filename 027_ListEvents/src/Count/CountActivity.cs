/*
 * Stores the number of elements of a list variable in an Integer output variable. The constructor
 * copies the activity's properties by reflection and resolves CountParameters against the
 * variables. RunCount calls the static CountMethod and, on any exception, returns a failure result
 * carrying a localized ListException.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;

namespace ListEvents.Count
{
    public class CountActivity : BaseActivity
    {
        private CountParameters _parameters;
        public CountActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<CountParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunCount(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = CountMethod(ref variables, _parameters.VariableName, _parameters.Output);

                return BuildActivityResult(isTrue,
                                           false,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false,
                                           true,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue,
                                           exception: new ListException(Localization.Translate("Lists_ExceptionCount", "BasicPackageTranslator"), e));
            }
        }

        internal static bool CountMethod(ref List<Variable> variables, string variableName, string output)
        {
            var variable = variables.GetVariable(variableName);

            // Any value that implements IList is accepted, so an empty list yields 0. A value that
            // is not a list makes this cast throw, and that ends as the failure result.
            var list = (System.Collections.IList)variable.Value;

            // The count is written as a scalar Integer variable named by Output, replacing the
            // value of an existing variable with that name. For example, a list of three items
            // stores 3.
            BasicMethods.AddOutputVariable(ref variables, list.Count, output, GlobalVariables.Globals.VariableTypes["Integer"]);

            return true;
        }
    }
}
