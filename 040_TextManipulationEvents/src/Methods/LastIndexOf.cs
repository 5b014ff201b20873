/*
 * Stores the zero-based, case-insensitive position of the last text2 in text in the output Integer
 * variable, or -1 when it is absent, so "Hello" and "L" give 3. An existing output variable is
 * updated, otherwise one is added, and the result is always true.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class LastIndexOf
{
    internal static bool LastIndexOfMethod(ref List<Variable?> variables, string text, string text2, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.LastIndexOf(text2, StringComparison.OrdinalIgnoreCase),output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.LastIndexOf(text2, StringComparison.OrdinalIgnoreCase),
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
