/*
 * Lowercases text with the current culture's rules and stores it in the output String variable,
 * updating the variable if present and adding it otherwise; the method returns true and fails only
 * by throwing, as on null text.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class ToLower
{
    internal static bool ToLowerMethod(ref List<Variable?> variables, string text, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.ToLower(), output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.ToLower(),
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
