/*
 * Removes one occurrence of an item, found by the IndexOf lookup, from a list variable in place.
 * The constructor copies the activity's properties and parses RemoveParameters against the
 * variables. RunRemove calls RemoveMethod and turns any exception into a generic ListException
 * result.
 */
using ListEvents.ListEvents;
using GlobalVariables;
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using Extensions;
using System.Reflection;
using Translator;
using System.Collections;
using Parser;

namespace ListEvents.Remove
{
    public class RemoveActivity : BaseActivity
    {
        private RemoveParameters _parameters;
        public RemoveActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity by name, so ActivityParameters
            // is set before it is parsed.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }
            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<RemoveParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<RemoveParameters>(mappedActivityParameters, variables, true);
        }

        public ActivityResult RunRemove(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = RemoveMethod(ref variables, _parameters.VariableName, _parameters._Item);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Every exception is caught and wrapped in the generic list error, because
                // RemoveMethod has no handler of its own.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
        internal static bool RemoveMethod(ref List<Variable> variables, string? variableName, object? item)
        {

            var cVariable = variables.GetVariable(variableName);
            var list = (IList)cVariable.Value;
            // The lookup receives the element type name along with the item.
            var index = list.IndexOf(cVariable.ExpandedType.Name, item);
            // A negative index means no match: the list stays unchanged and the method still
            // reports success.
            if (index >= 0) list.RemoveAt(index);
            return true;
        }
    }
}
