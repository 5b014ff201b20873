/*
 * Deletes every case-insensitive occurrence of delete from text and stores the rest in the output
 * String variable, so removing "an" from "Banana" leaves "Ba". The variable is updated if present
 * and added otherwise, and an empty delete makes string.Replace throw.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Strip
{
    internal static bool StripMethod(ref List<Variable?> variables, string text, string delete, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Replace(delete, "", StringComparison.OrdinalIgnoreCase), output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Replace(delete, "", StringComparison.OrdinalIgnoreCase),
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
