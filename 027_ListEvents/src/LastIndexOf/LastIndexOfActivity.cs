/*
 * Finds the last occurrence of an item in a list variable and stores its position in an Integer
 * output variable. The constructor copies the activity's properties and parses
 * LastIndexOfParameters. LastIndexOfMethod searches a reversed copy of the list, so the first hit
 * there is the last one in the original, and then maps that hit back to a position.
 */
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using System.Reflection;
using Extensions;
using System.Collections;
using ListEvents.ListEvents;
using GlobalVariables;
using Translator;
using Parser;

namespace ListEvents.LastIndexOf
{
    public class LastIndexOfActivity : BaseActivity
    {
        private LastIndexOfParameters _parameters;
        public LastIndexOfActivity(BaseActivity activity, List<Variable> variables)
        { 
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<LastIndexOfParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<LastIndexOfParameters>(mappedActivityParameters, variables, true);
        }

        public ActivityResult LastIndexOf(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = LastIndexOfMethod(ref variables, _parameters.VariableName, _parameters._Item, _parameters.Output);

                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }

        internal static bool LastIndexOfMethod(ref List<Variable> variables, string variableName, object? item, string output)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);

                var list = cVariable.Value as IList;
                // Reverse and ToList build a copy, so the stored list keeps its order; the lookup
                // also receives the element type name. A value that is not an IList leaves list
                // null and fails here as the generic error.
                var index = ((IList)list.Cast<object>().Reverse().ToList()).IndexOf(cVariable.ExpandedType.Name, item);

                // A hit at reversed index i maps to list.Count - i, e.g. 5 items and i = 1 give 4.
                // A miss of -1 is stored as -1.
                var res = index == -1 ? -1 : list.Count - index;

                // The output is typed by the Integer entry of Globals.VariableTypes, whatever the
                // list's element type.
                BasicMethods.AddOutputVariable(ref variables, res, output, Globals.VariableTypes["Integer"]);
                
                return true;
            }
            catch (ListException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), ex);
            }
        }
    }
}
