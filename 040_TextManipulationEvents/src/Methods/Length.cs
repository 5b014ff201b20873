/*
 * Stores the number of UTF-16 chars in text in the output Integer variable, updating it if it
 * exists and adding it otherwise; a null text throws before anything is written.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Length
{
    internal static bool LengthMethod(ref List<Variable?> variables, string text, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Length, output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Length,
                Name = output,
                IsList = false,
                IsTable = false,
                IsInternal = false,
                ExpandedType = Globals.VariableTypes["Integer"]
            };

            variables!.AddVariable(newVariable);
        }

        return true;
    }
}
