using Parser;
using DataModels;
using Extensions;

namespace ListEvents.ListEvents
{
    public class BasicMethods
    {
        public static bool AddOutputVariable(ref List<Variable> variables, object value, string name, VariableType type)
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
    }
}
