/*
 * Evaluates a ConditionBuilder as an OR of groups, where each group is an AND of its conditions.
 * The public EvaluateCondition first resolves each condition's operands from the variables into
 * the underscore-prefixed fields, changing the condition objects in place. Only then does it
 * evaluate the tree. Each condition compares its resolved operands as strings, numbers, dates or
 * booleans, according to its operator name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Collections.Specialized.BitVector32;
using DataModels;
using Newtonsoft.Json.Linq;
using Parser;

namespace TableEvents.ConditionalParameters
{
    public static class ConditionalEvaluator
    {

        /// <summary>
        /// When conditionInitialIsNotVariable is true, CondInitial is not resolved, and each
        /// _CondInitial must already hold the value to compare.
        /// </summary>
        public static bool EvaluateCondition(ConditionBuilder conditionBuilder, List<DataModels.Variable> variables, bool conditionInitialIsNotVariable = false)
        {
            bool result;


            foreach (var group in conditionBuilder.ConditionGroups)
            {

                foreach (var condition in group.Conditions)
                {

                    // A null resolution result leaves _CondInitial null, which the comparison
                    // later treats as an empty string.
                    if(!conditionInitialIsNotVariable) condition._CondInitial = JsonActivityParser.GetParameterValue(condition.CondInitial, typeof(string), false, variables)?.ToString();
                    // An empty or null CondEnd is not resolved, so _CondEnd keeps whatever value
                    // it already had.
                    if (!string.IsNullOrEmpty(condition.CondEnd))
                    {
                        condition._CondEnd = JsonActivityParser.GetParameterValue(condition.CondEnd, typeof(string), false, variables)?.ToString();
                    }


                }

            }
            // All operands are resolved before any comparison runs.
            result = EvaluateTree(conditionBuilder.ConditionGroups);

            return result;
        }
        /// <summary>
        /// Every group is evaluated before the OR is taken. A parse error in any group therefore
        /// throws even if another group is true. Results [false, true] give true, and no groups
        /// gives false.
        /// </summary>
        private static bool EvaluateTree(List<ConditionGroup> conditionGroups)
        {
            List<bool> groupResults = new List<bool>();

            foreach (var group in conditionGroups)
            {
                groupResults.Add(EvaluateGroup(group));
            }

            bool isTrue = false;
            foreach (var GroupResult in groupResults)
            {
                isTrue |= GroupResult;
            }

            return isTrue;
        }
        /// <summary>
        /// Every condition is evaluated, then ANDed. Results [true, false] give false, and a group
        /// with no conditions gives true.
        /// </summary>
        private static bool EvaluateGroup(ConditionGroup group)
        {
            List<bool> conditionsResults = new List<bool>();

            foreach (var condition in group.Conditions)
            {
                conditionsResults.Add(EvaluateCondition(condition));
            }

            bool isTrue = true;
            foreach (var conditionResult in conditionsResults)
            {
                isTrue &= conditionResult;
            }

            return isTrue;
        }
        /// <summary>
        /// Null operands become empty strings, which are stored back on the condition. The operator
        /// must match a case label exactly, including case and spacing.
        /// </summary>
        private static bool EvaluateCondition(Condition Condition)
        {
            bool result;
            if(Condition._CondInitial == null) Condition._CondInitial = string.Empty;
            if (Condition._CondEnd == null) Condition._CondEnd = string.Empty;
            switch (Condition.Operator)
            {
                case "String:Equal":
                    // string.Equals is ordinal and case-sensitive, so "Abc" and "abc" differ.
                    result = Condition._CondInitial.Equals(Condition._CondEnd);

                    break;

                case "String:Distinct":
                    result = !(Condition._CondInitial.Equals(Condition._CondEnd));
                    break;

                case "String:Contains":
                    // An empty _CondEnd is contained in any string, so this gives true and "Does
                    // not contain" gives false.
                    result = Condition._CondInitial.Contains(Condition._CondEnd);
                    break;

                case "String:Does not contain":
                    result = !(Condition._CondInitial.Contains(Condition._CondEnd));
                    break;

                case "String:Starts with":
                    result = Condition._CondInitial.StartsWith(Condition._CondEnd);
                    break;

                case "String:Ends with":
                    result = Condition._CondInitial.EndsWith(Condition._CondEnd);
                    break;

                case "String:Greater than":
                    // string.Compare uses the current culture. For example, "b" compared with "a"
                    // is positive, giving true.
                    result = (string.Compare(Condition._CondInitial, Condition._CondEnd) > 0);
                    break;

                case "String:Less than":
                    result = (string.Compare(Condition._CondInitial, Condition._CondEnd) < 0);
                    break;

                case "String:Is empty":
                    // Only CondInitial is checked. A single space counts as not empty.
                    result = (String.IsNullOrEmpty(Condition._CondInitial));
                    break;

                case "Numeric:Equal":
                    // double.Parse uses the current culture and throws on empty or non-numeric
                    // text. "10" and "10.0" compare equal even though the strings differ.
                    result = double.Parse(Condition._CondInitial).Equals(double.Parse(Condition._CondEnd));
                    break;

                case "Numeric:Different":
                    result = !(double.Parse(Condition._CondInitial).Equals(double.Parse(Condition._CondEnd)));
                    break;

                case "Numeric:Greater than":
                    result = double.Parse(Condition._CondInitial) > double.Parse(Condition._CondEnd);
                    break;

                case "Numeric:Greater than or equal":
                    result = double.Parse(Condition._CondInitial) >= double.Parse(Condition._CondEnd);
                    break;

                case "Numeric:Less than":
                    result = double.Parse(Condition._CondInitial) < double.Parse(Condition._CondEnd);
                    break;

                case "Numeric:Less than or equal":
                    result = double.Parse(Condition._CondInitial) <= double.Parse(Condition._CondEnd);
                    break;

                case "Datetime:Equal":
                    // DateTime.Parse uses the current culture and throws on empty or unparseable
                    // text, which escapes the evaluation.
                    result = DateTime.Parse(Condition._CondInitial).Equals(DateTime.Parse(Condition._CondEnd));
                    break;

                case "Datetime:Different":
                    result = !DateTime.Parse(Condition._CondInitial).Equals(DateTime.Parse(Condition._CondEnd));
                    break;

                case "Datetime:Greater than":
                    result = DateTime.Parse(Condition._CondInitial) > DateTime.Parse(Condition._CondEnd);
                    break;

                // The label wording differs from the Numeric ones ("Greater or equal than"), and
                // the switch matches it only in this form.
                case "Datetime:Greater or equal than":
                    result = DateTime.Parse(Condition._CondInitial) >= DateTime.Parse(Condition._CondEnd);
                    break;

                case "Datetime:Less than":
                    result = DateTime.Parse(Condition._CondInitial) < DateTime.Parse(Condition._CondEnd);
                    break;

                case "Datetime:Less or equal than":
                    result = DateTime.Parse(Condition._CondInitial) <= DateTime.Parse(Condition._CondEnd);
                    break;

                case "Boolean:Is true":
                    // The operand is compared without regard to case, so "TRUE" gives true. Text
                    // such as "1" or "yes" gives false here and also under "Is false".
                    result = (Condition._CondInitial.ToLower().Equals("true"));
                    break;

                case "Boolean:Is false":
                    result = (Condition._CondInitial.ToLower().Equals("false"));
                    break;

                default:
                    // Any unknown operator name, including an empty one, makes the condition
                    // false.
                    result = false;
                    break;
            }

            return result;
        }

    }
}
