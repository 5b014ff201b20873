/*
 * Joins two list variables of the same element type into an output list variable. The constructor
 * copies the incoming activity's properties by reflection, then maps and resolves
 * ConcatParameters. RunConcat hands these to ConcatMethod, which checks both variables, lets
 * ListExtensions.Concat build the joined list with the duplicates flag, and stores it through
 * BasicMethods.AddOutputListVariable.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Concat
{
    public class ConcatActivity : BaseActivity
    {
        private ConcatParameters _parameters;
        public ConcatActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ConcatParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunConcat(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Only a ListException becomes a failure result. ConcatMethod converts errors from
                // the join and the store into that type.
                var isTrue = ConcatMethod(ref variables, _parameters.VariableName, _parameters.VariableName2, _parameters.Duplicates, _parameters.Output);

                return BuildActivityResult(isTrue,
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
                                           exception: e);
            }
        }


        internal bool ConcatMethod(ref List<Variable> variables, string variableName, string variableName2, bool deleteDuplicates, string output)
        {
            var variable = variables.GetVariable(variableName);
            var variable2 = variables.GetVariable(variableName2);

            // Both variables must be flagged as lists and must share ExpandedType. Each check
            // throws before anything is written, so the output variable is left untouched on a
            // mismatch.
            if (!variable.IsList || !variable2.IsList) throw new ListException(Localization.Translate("Lists_ExceptionConcatNotListType", "BasicPackageTranslator"));
            if (variable.ExpandedType != variable2.ExpandedType) throw new ListException(Localization.Translate("Lists_ExceptionType", "BasicPackageTranslator"));

            try
            {
                // The output takes the first list's ExpandedType as its element type, and
                // Duplicates arrives here as deleteDuplicates. If Output names an existing
                // variable, that variable's value is replaced; otherwise a new internal list
                // variable is added.
                return BasicMethods.AddOutputListVariable(ref variables, ListExtensions.Concat((IList)variable.Value!, (IList)variable2.Value!, deleteDuplicates), output, variable.ExpandedType);
            }
            catch (Exception e)
            {
                throw new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e);
            }
        }
    }
}
