/*
 * Finds where an item sits in a list variable and stores that position in an Integer output
 * variable. The constructor copies activity properties by reflection and resolves
 * IndexOfParameters, which provide _Item. RunIndexOf calls the static IndexOfMethod, which wraps
 * any exception in a localized ListException; RunIndexOf turns that into a failure result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using Parser;
using Translator;

namespace ListEvents.IndexOf
{
    public class IndexOfActivity : BaseActivity
    {
        private IndexOfParameters _parameters;
        public IndexOfActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<IndexOfParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunIndexOf(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = IndexOfMethod(ref variables, _parameters.VariableName, _parameters._Item, _parameters.Output);

                return BuildActivityResult(isTrue,
                                           false,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                return BuildActivityResult(false,
                                           true,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue,
                                           _parameters.IdNextActivityFalse,
                                           e);
            }
        }

        internal static bool IndexOfMethod(ref List<Variable> variables, string variableName, Object item, string output)
        {
            try
            {
                var variable = variables.GetVariable(variableName);

                // The list's element type name goes to an IList extension overload along with the
                // item. A result of -1 is treated as not found.
                var result = (variable.Value as System.Collections.IList).IndexOf(variable.ExpandedType.Name, item);

                // A found index becomes 1-based, like the positions GetActivity reads, while -1
                // stays as it is. For example, an item at index 0 is stored as 1 and a missing
                // item as -1.
                if (result != -1) 
                {
                    result++;
                }

                // The result is written and true is returned whether or not the item was found.
                // Absence shows up only as the -1 value.
                BasicMethods.AddOutputVariable(ref variables, result, output, GlobalVariables.Globals.VariableTypes["Integer"]);

                return true;
            }
            catch (Exception e)
            {
                throw new ListException(Localization.Translate("Lists_ExceptionIndexOf", "BasicPackageTranslator"), e);
            }
        }
    }
}
