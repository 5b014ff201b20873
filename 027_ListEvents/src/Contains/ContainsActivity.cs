/*
 * Tests whether a list variable holds an item and reports the answer as the activity's outcome.
 * After the reflective property copy, parameter resolution runs over ContainsParameters.
 * RunContains then passes the resolved _Item to ContainsMethod. Both next-step ids go to
 * BuildActivityResult together with the boolean outcome, and any exception is wrapped in a
 * localized ListException inside the result.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;

namespace ListEvents.Contains
{
    public class ContainsActivity : BaseActivity
    {
        private ContainsParameters _parameters;
        public ContainsActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ContainsParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunContains(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The call uses _Item, not the raw Item text. Because _Item is marked JsonIgnore,
                // it holds only what parameter resolution assigns to it.
                var result = ContainsMethod(ref variables, _parameters.VariableName, _parameters._Item);

                return BuildActivityResult(result,
                                           false,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue,
                                           _parameters.IdNextActivityFalse);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false,
                                           true,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue, 
                                           _parameters.IdNextActivityFalse, 
                                           new ListException(Localization.Translate("Lists_ExceptionContains", "BasicPackageTranslator"), e));
            }
        }


        internal bool ContainsMethod(ref List<Variable> variables, string variableName, object item)
        {
            var variable = variables.GetVariable(variableName);

            // The list's element type name is passed along with the item to an IList extension
            // overload. A value that is not an IList becomes null through the as-cast.
            return (variable.Value as System.Collections.IList).Contains(variable.ExpandedType.Name, item); 
        }

    }
}
