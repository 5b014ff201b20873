/*
 * Sorts a list variable in place during a run: the constructor turns the generic activity into
 * this typed one and parses its settings, and RunSort maps the outcome to an ActivityResult for
 * IdNextActivityTrue.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Sort
{
    public class SortActivity : BaseActivity
    {
        private SortParameters _parameters;
        /// <summary>
        /// Properties are copied before the mapping, which reads ActivityParameters from this
        /// instance.
        /// </summary>
        public SortActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<SortParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunSort(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = SortMethod(ref variables, _parameters.VariableName, _parameters.Reverse);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                // Exceptions from sorting, such as mixed element types that cannot be compared,
                // are wrapped in a ListException with a translated generic message.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool SortMethod(ref List<Variable> variables, string variableName, bool reverse)
        {
            var list = ArrayList.Adapter((IList)variables.GetVariable(variableName).Value);

            // Sorts the variable's own list through the adapter by each element's default
            // comparison; with reverse set, [3, 1, 2] becomes [1, 2, 3] and then [3, 2, 1].
            list.Sort();

            if (reverse)
                list.Reverse();

            return true;
        }
    }
}
