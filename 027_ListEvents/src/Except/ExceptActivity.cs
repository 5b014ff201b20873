/*
 * Builds a list of the elements of one list variable that are absent from a second list of the
 * same element type, and stores it as an output list variable. The constructor copies activity
 * properties by reflection and resolves ExceptParameters. RunExcept calls ExceptMethod, which
 * checks the types, takes the difference with ExceptLists, rebuilds a typed list with
 * ConvertToList and saves it through BasicMethods.AddOutputListVariable. ExceptMethod turns every
 * failure into a ListException, which RunExcept returns as a failure result.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Except
{
    public class ExceptActivity : BaseActivity
    {
        private ExceptParameters _parameters;
        public ExceptActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ExceptParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunExcept(List<Variable> variables, ILogger logger)
        {
            try
            {
                bool isTrue = ExceptMethod(ref variables, _parameters.VariableName, _parameters.VariableName2, _parameters.Output);

                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: ex);
            }
        }


        internal bool ExceptMethod(ref List<Variable> variables, string variableName, string variableName2, string output)
        {
            try
            {
                var variable = variables.GetVariable(variableName);
                var variable2 = variables.GetVariable(variableName2);
                
                // A type mismatch throws a ListException that the first catch rethrows unchanged,
                // so its specific message is kept instead of the generic one.
                if (variable.ExpandedType == variable2.ExpandedType)
                {
                    var list1 = (IList)variable.Value;
                    var list2 = (IList)variable2.Value;

                    // The result keeps list1's order. For example, [1,2,2,3] except [2] gives
                    // [1,3], because Enumerable.Except also removes repeats within the first list.
                    var result = ExceptLists(list1, list2);
                    // The first variable's value supplies the element type, so the stored result
                    // is a List of that same type rather than a sequence of objects.
                    var listFinal = ConvertToList(variable.Value!, result);

                    return BasicMethods.AddOutputListVariable(ref variables, listFinal, output, variable.ExpandedType);
                }
                else
                {
                    throw new ListException(Localization.Translate("Lists_ExceptionType", "BasicPackageTranslator"));
                }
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


        /// <summary>
        /// Elements are boxed to object and compared with their default equality.
        /// </summary>
        public IEnumerable<object> ExceptLists(IList list1, IList list2)
        {
            return list1.Cast<object>().Except(list2.Cast<object>());
        }


        /// <summary>
        /// Reads the first generic argument of obj's runtime type, for example int for
        /// List&lt;int&gt;. It then invokes Enumerable.Cast&lt;T&gt; and Enumerable.ToList&lt;T&gt;
        /// by reflection to get a real List&lt;T&gt;. An obj that is not enumerable, or whose type
        /// has no generic argument, yields null.
        /// </summary>
        private static object? ConvertToList(object? obj, IEnumerable list)
        {

            // Verificar si es IEnumerable
            if (obj is System.Collections.IEnumerable)
            {
                // Obtener el tipo de los elementos almacenados en la lista (asumiendo que es List<T>)
                Type? itemType = obj.GetType().GetGenericArguments().FirstOrDefault();

                if (itemType != null)
                {
                    // Crear el método genérico ToList con el tipo adecuado
                    var castMethod = typeof(Enumerable).GetMethod("Cast")!.MakeGenericMethod(itemType);
                    var toListMethod = typeof(Enumerable).GetMethod("ToList")!.MakeGenericMethod(itemType);

                    // Llamar a Cast y ToList para convertirlo correctamente
                    var castedList = castMethod.Invoke(null, new object[] { list });
                    return toListMethod.Invoke(null, new object[] { castedList });
                }
            }

            // Si el objeto no es una lista asignable, retornar null
            return null;
        }

    }
}
