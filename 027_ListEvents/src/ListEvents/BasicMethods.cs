/*
 * Shared helpers that write results back into the run's variable list and rewrite String lists.
 * AddOutputVariable and AddOutputListVariable differ only in the IsList flag. Both replace the
 * value of an existing variable with the same name, or otherwise add a new internal variable with
 * the given type. MapStringList changes a String list in place.
 */
using Parser;
using DataModels;
using Extensions;
using Exceptions.generic;
using Translator;

namespace ListEvents.ListEvents
{
    public class BasicMethods
    {
        public static bool AddOutputVariable(ref List<Variable> variables, object value, string name, VariableType type)
        {
            try
            {
                // ModifyVariable receives only the value and the name, so the type argument is
                // used only when a new variable is created.
                if (variables.ContainsVariable(name))
                {
                    variables.ModifyVariable(value, name);
                }
                else
                {
                    Variable final = new Variable
                    {
                        Value = value,
                        Name = name,
                        IsList = false,
                        IsTable = false,
                        IsInternal = true,
                        ExpandedType = type
                    };
                    variables.AddVariable(final);

                }

                return true;
            }
            catch (Exception e)
            {
                // Failures are rethrown as a plain Exception that wraps the cause. ConcatMethod
                // and ExceptMethod wrap that again in a ListException.
                throw new Exception("Error en BasicMethods - AddOutputVariable().", e);
            }

        }

        public static bool AddOutputListVariable(ref List<Variable> variables, object value, string name, VariableType type)
        {
            try
            {
                if (variables.ContainsVariable(name))
                {
                    variables.ModifyVariable(value, name);
                }
                else
                {
                    Variable final = new Variable
                    {
                        Value = value,
                        Name = name,
                        IsList = true,
                        IsTable = false,
                        IsInternal = true,
                        ExpandedType = type
                    };
                    variables.AddVariable(final);

                }

                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Error en BasicMethods - AddOutputListVariable().", e);
            }

        }

        /// <summary>Replaces each element of the String list variable by map(element); a list of another type is refused.</summary>
        public static void MapStringList(List<Variable> variables, string variableName, Func<string, string> map)
        {
            var variable = variables.GetVariable(variableName);

            if (!variable.ExpandedType.Name.Equals("String"))
                throw new ListException(Localization.Translate("Lists_ExceptionStringType", "BasicPackageTranslator"));

            // The list is cast as List<string> and changed in place, so every holder of that list
            // object sees the new values.
            var list = (List<string>)variable.Value;

            // Null elements stay null and are never passed to map. For example, with ToUpper as
            // map, ["a", null] becomes ["A", null].
            for (int i = 0; i < list.Count; i++)
                list[i] = list[i] == null ? null : map(list[i]);
        }
    }
}
