/*
 * Converts every element of a list variable to another type and stores the converted list as a new
 * or replaced output variable. After the reflective property copy and parameter resolution,
 * RunConvert calls ConvertMethod. ConvertMethod lets the ConvertList extension do the element
 * conversion, then casts the result to the concrete list type that matches ConvertTo. Any
 * exception, including a failed cast, is returned as a localized ListException instead of being
 * thrown.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;

namespace ListEvents.Convert
{
    public class ConvertActivity : BaseActivity
    {
        private ConvertParameters _parameters;
        public ConvertActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ConvertParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);

        }

        public ActivityResult RunConvert(List<Variable> variables, ILogger logger)
        {
            try
            {
                var result = ConvertMethod(ref variables, _parameters.VariableName, _parameters.ConvertTo, _parameters.Output);

                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionConvert", "BasicPackageTranslator"), e));
            }
        }


        internal bool ConvertMethod(ref List<Variable> variables, string variableName, string convertTo, string output)
        {
            var variable = variables.GetVariable(variableName);
            var list = (System.Collections.IList)variable.Value;

            // ConvertList receives the target type name. Its result must be the List<T> that the
            // switch below expects, otherwise the cast throws.
            var result = list.ConvertList(convertTo);
            

            // Integer maps to List<int>, Decimal to List<double> and Datetime to List<DateTime>;
            // String and every other name map to List<string>. ConvertTo is also the key used to
            // look up the output's element type in GlobalVariables.Globals.VariableTypes.
            return convertTo switch
            {
                "Integer" => BasicMethods.AddOutputListVariable(ref variables, (List<int>)result, output, GlobalVariables.Globals.VariableTypes[convertTo]),
                "Decimal" => BasicMethods.AddOutputListVariable(ref variables, (List<double>)result, output, GlobalVariables.Globals.VariableTypes[convertTo]),
                "Datetime" => BasicMethods.AddOutputListVariable(ref variables, (List<DateTime>)result, output, GlobalVariables.Globals.VariableTypes[convertTo]),
                "String" => BasicMethods.AddOutputListVariable(ref variables, (List<string>)result, output, GlobalVariables.Globals.VariableTypes[convertTo]),
                _ => BasicMethods.AddOutputListVariable(ref variables, (List<string>)result, output, GlobalVariables.Globals.VariableTypes[convertTo]),
            };
        }

    }
}
