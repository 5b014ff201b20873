/*
 * Removes a run of consecutive elements from a list variable in place, given a one-based start and
 * a length. The constructor copies the activity's properties and parses RemoveRangeParameters.
 * RunRemoveRange passes the resolved _RangeStart and _RangeLength to RemoveRangeMethod and turns
 * success or a ListException into an ActivityResult.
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

namespace ListEvents.RemoveRange
{
    public class RemoveRangeActivity : BaseActivity
    { 
        private RemoveRangeParameters _parameters;

        public RemoveRangeActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<RemoveRangeParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<RemoveRangeParameters>(mappedActivityParameters, variables, true);
        }

        public ActivityResult RunRemoveRange(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = RemoveRangeMethod(ref variables, _parameters.VariableName, _parameters._RangeStart, _parameters._RangeLength);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }
        internal static bool RemoveRangeMethod(ref List<Variable> variables, string? variableName, int rangeStartPosition, int rangeLength)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);

                var cVariableIList = ((IList)cVariable.Value);
                // The start is one-based, so 1 becomes index 0.
                rangeStartPosition--;

                // The range must fit. With 5 items and start 2, a length of 4 needs 5 >= 1 + 4 and
                // passes, while a length of 5 fails. A zero or negative length passes and removes
                // nothing.
                if (rangeStartPosition >= 0 && cVariableIList.Count >= rangeStartPosition + rangeLength)
                {
                    // j never advances: each RemoveAt at the same index moves the next element
                    // into it, so repeating it rangeLength times removes the whole run. For
                    // example, [a, b, c, d, e] with start 2 and length 3 leaves [a, e].
                    for (int i = 0, j = rangeStartPosition; i < rangeLength; i++)
                    {
                        cVariableIList.RemoveAt(j);
                    }

                    return true;
                }
                else
                {
                    throw new ListException(Localization.Translate("Lists_ExceptionOutOfRange", "BasicPackageTranslator"));
                }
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
