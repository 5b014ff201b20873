/*
 * Removes one element from a list variable, chosen as the first, the last, or a given one-based
 * position. The constructor copies the activity's properties and parses RemoveAtParameters.
 * RunRemoveAt passes Method and the resolved _Position to RemoveAtMethod, which changes the list
 * in place, and turns success or a ListException into an ActivityResult.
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

namespace ListEvents.RemoveAt
{
    public class RemoveAtActivity : BaseActivity
    {
        public RemoveAtActivity(BaseActivity activity, List<Variable> variables)
        { 
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<RemoveAtParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<RemoveAtParameters>(mappedActivityParameters, variables, true);
        }

        /// <summary>
        /// Set once in the constructor and read by RunRemoveAt.
        /// </summary>
        private RemoveAtParameters _parameters;
        
        public ActivityResult RunRemoveAt(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = RemoveAtMethod(ref variables, _parameters.VariableName, _parameters.Method, _parameters._Position);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }

        internal static bool RemoveAtMethod(ref List<Variable> variables, string variableName, string method, int position)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);

                // A Method of First forces position 1, and Last forces the list's count; any other
                // value keeps the given position. A null Method fails on Equals and is reported as
                // the generic error.
                if (method.Equals("First"))
                {
                    position = 1;
                }
                else if (method.Equals("Last"))
                {
                    position = ((IList)cVariable.Value).Count;
                }

                // Converts to a zero-based index: First gives 0, and Last on 4 items gives 3.
                position--;
                
                // An empty list fails even for First or Last, because index 0 or -1 is not below a
                // count of 0. Position 5 on 4 items also throws out of range.
                if (position >= 0 && ((IList)cVariable.Value).Count > position)
                {
                    ((IList)cVariable.Value).RemoveAt(position);
                }
                else
                {
                    throw new ListException(Localization.Translate("Lists_ExceptionOutOfRange", "BasicPackageTranslator"));
                }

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
