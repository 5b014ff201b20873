/*
 * Copies one element of a list variable into a scalar output variable. The element is chosen as
 * the first, the last, or by a 1-based position. The constructor copies activity properties by
 * reflection and resolves GetParameters, which supply _Position. RunGet passes it to GetMethod and
 * returns a failure result carrying the ListException when the element cannot be read.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;

namespace ListEvents.Get
{
    public class GetActivity : BaseActivity
    {
        private GetParameters _parameters;
        public GetActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<GetParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);

        }

        public ActivityResult RunGet(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Catching only ListException covers every failure, because GetMethod wraps all
                // other exceptions in one.
                var result = GetMethod(ref variables, _parameters.VariableName, _parameters.Method, _parameters._Position, _parameters.Output);

                return BuildActivityResult(result,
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

        internal bool GetMethod(ref List<Variable> variables, string variableName, string method, int position, string output)
        {
            try
            {
                var variable = variables.GetVariable(variableName);

                // First forces position 1 and Last forces position Count. Any other Method value
                // keeps the given position, so _Position matters only in that case.
                if (method.Equals("First")) {
                    position = 1;
                }
                else if (method.Equals("Last"))
                {
                    position = ((System.Collections.IList)variable.Value).Count;
                }

                // Turns the 1-based position into a 0-based index: position 3 in a five-element
                // list reads index 2. Last on an empty list gives -1, which fails the range check.
                position--;

                if (position < 0 || position >= ((System.Collections.IList)variable.Value).Count) {
                    throw new ListException(Localization.Translate("Lists_ExceptionOutOfRange", "BasicPackageTranslator"));
                }

                // The output gets the list's ExpandedType, so the scalar is typed like the list's
                // elements.
                BasicMethods.AddOutputVariable(ref variables, ((System.Collections.IList)variable.Value)[position], output, variable.ExpandedType);

                return true;
            }
            catch (ListException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e);
            }
        }
    }


}
