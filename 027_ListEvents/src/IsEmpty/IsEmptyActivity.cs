/*
 * Tests whether a list variable has no elements and routes on the answer. The constructor copies
 * the activity's properties by reflection and parses IsEmptyParameters against the variables.
 * RunEmpty passes the count check as the outcome together with both the true and the false
 * next-activity ids.
 */
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using System.Reflection;
using Extensions;
using System.Collections;
using Translator;
using Parser;

namespace ListEvents.IsEmpty
{
    public class IsEmptyActivity : BaseActivity
    { 
        private IsEmptyParameters _parameters;

        public IsEmptyActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<IsEmptyParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<IsEmptyParameters>(mappedActivityParameters, variables, true);
        }
        
        public ActivityResult RunEmpty(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = EmptyMethod(ref variables, _parameters.VariableName);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
        private static bool EmptyMethod(ref List<Variable> variables, string? variableName)
        {
            var cVariable = (IList)variables.GetVariableValue(variableName);
            // True only for a count of 0; the list is not changed.
            return cVariable.Count == 0;
        }
    }
}
