/*
 * Adds up a numeric list variable during a run: the constructor copies the generic activity's
 * properties and parses its settings, then RunSum stores the total in a new variable named Output
 * and maps success or failure to an ActivityResult.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Sum
{
    public class SumActivity : BaseActivity
    {
        private SumParameters _parameters;
        public SumActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<SumParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunSum(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = SumMethod(ref variables, _parameters.VariableName, _parameters.Output);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                // The unsupported-type ListException from SumMethod arrives here unchanged;
                // anything else, such as an int overflow or a failed cast, is wrapped below.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool SumMethod(ref List<Variable> variables, string variableName, string output)
        {
            var variable = variables.GetVariable(variableName);

            // Integer must hold a List<int> and Decimal a List<double>. The (object) cast keeps
            // the int total boxed as an int; without it both arms would become double. [1, 2, 3]
            // gives 6, an empty list 0, and the total takes the list's expanded type.
            object result = variable.ExpandedType.Name switch
            {
                "Integer" => (object)((List<int>)variable.Value).Sum(),
                "Decimal" => ((List<double>)variable.Value).Sum(),
                _ => throw new ListException(Localization.Translate("Lists_ExceptionNumericType", "BasicPackageTranslator"))
            };

            BasicMethods.AddOutputVariable(ref variables, result, output, variable.ExpandedType);

            return true;
        }
    }
}
