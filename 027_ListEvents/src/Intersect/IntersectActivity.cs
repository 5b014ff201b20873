/*
 * Writes the intersection of two list variables of the same expanded type to an output variable.
 * The constructor copies the generic activity's properties and parses IntersectParameters against
 * the variables. IntersectMethod checks that the types match, intersects the lists as objects,
 * rebuilds a typed List<T> from the first list's generic argument, and registers it under Output.
 * The input lists are only read.
 */
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using System.Reflection;
using Extensions;
using System.Collections;
using System.Linq.Expressions;
using Translator;
using Parser;
using ListEvents.ListEvents;

namespace ListEvents.Intersect
{
    public class IntersectActivity : BaseActivity
    {
        private IntersectParameters _parameters;

        public IntersectActivity(BaseActivity activity, List<Variable> variables)
        { 
            // Copies each public property of the incoming activity by name, so ActivityParameters
            // is set before the parse below.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<IntersectParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<IntersectParameters>(mappedActivityParameters, variables, true);
        }

        public ActivityResult RunIntersect(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = IntersectMethod(ref variables, _parameters.VariableName, _parameters.VariableName2, _parameters.Output);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }

        internal bool IntersectMethod(ref List<Variable> variables, string variableName, string variableName2, string output)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);
                var cVariable2 = variables.GetVariable(variableName2);

                // Lists whose ExpandedType differs are rejected before any cast, and they get the
                // type error rather than the generic one.
                if (cVariable.ExpandedType == cVariable2.ExpandedType)
                {
                    var list1 = (IList)cVariable.Value;
                    var list2 = (IList)cVariable2.Value;

                    // Example: [1, 2, 2, 3] and [2, 3, 4] give 2, 3. Duplicates collapse, and the
                    // order follows the first list.
                    var resObj = IntersectLists(list1, list2);
                    // The intersection is a lazy sequence of object; it is turned into a list
                    // typed like the first input so it matches cVariable.ExpandedType.
                    var res = ConvertToList(cVariable.Value, resObj);
                    
                    // The helper's return value becomes the activity's success flag.
                    return BasicMethods.AddOutputListVariable(ref variables, res, output, cVariable.ExpandedType);
                    
                }
                else
                    throw new ListException(Localization.Translate("Lists_ExceptionType", "BasicPackageTranslator"));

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

        private IEnumerable<object> IntersectLists(IList list1, IList list2)
        {
            // Elements are compared with default object equality, so boxed numbers and strings
            // match by value and other types match by their own Equals.
            return list1.Cast<object>().Intersect(list2.Cast<object>());
        }

        private static object ConvertToList(object obj, IEnumerable list)
        {
            if (obj is IEnumerable)
            {
                // Takes the first generic argument of the runtime type, e.g. string for
                // List<string>; a non-generic list such as ArrayList gives null here.
                var type = obj.GetType().GetGenericArguments().FirstOrDefault();

                if (type is not null)
                {
                    // Cast<T> and ToList<T> are closed over the runtime element type by reflection
                    // because T is not known at compile time.
                    var castDynamicMethod = typeof(Enumerable)
                                                .GetMethod("Cast")
                                                .MakeGenericMethod(type);

                    var toListDynamicMethod = typeof(Enumerable)
                                                .GetMethod("ToList")
                                                .MakeGenericMethod(type);

                    // Cast only wraps the sequence. ToList enumerates it, so the intersection
                    // actually runs there, and that is where an element not assignable to T would
                    // throw.
                    var castedList = castDynamicMethod.Invoke(null, new object[] { list });
                    
                    var returnList = toListDynamicMethod.Invoke(null, new object[] { castedList });
                    
                    return returnList;
                }
            }

            // Reached for a non-generic or non-enumerable source; the null is passed on as the
            // output value.
            return null;
        }
    }
}
