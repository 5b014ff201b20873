/*
 * Replaces every occurrence of oldValue, matched case-insensitively, with newValue and stores the
 * result in the output String variable, so replacing "a" with "x" in "Banana" gives "Bxnxnx". An
 * empty oldValue makes string.Replace throw. The variable is updated or added.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Replace
{
    internal static bool ReplaceMethod(ref List<Variable?> variables, string text, string oldValue, string newValue, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Replace(oldValue,newValue,StringComparison.OrdinalIgnoreCase), output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Replace(oldValue,newValue,StringComparison.OrdinalIgnoreCase),
                Name = output,
                IsList = false,
                IsTable = false,
                IsInternal = false,
                ExpandedType = Globals.VariableTypes["String"]
            };

            variables!.AddVariable(newVariable);
        }

        return true;
    }
}
