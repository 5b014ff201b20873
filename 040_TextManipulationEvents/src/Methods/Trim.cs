/*
 * Trims whitespace from text according to trimType, with "Inicio" for the start, "Final" for the
 * end, and any other value for both ends, then stores the result in the output String variable.
 * The match is exact and case-sensitive. The variable is updated or added.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Trim
{
    internal static bool TrimMethod(ref List<Variable?> variables, string text, string trimType, string output)
    {
        text = trimType switch
        {
            "Inicio" => text.TrimStart(),
            "Final" => text.TrimEnd(),
            _ => text.Trim()
        };

        if (variables!.ContainsVariable(output))
        {
            variables.ModifyVariable(text, output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text,
                Name = output,
                IsList = false,
                IsTable = false,
                IsInternal = false,
                ExpandedType = Globals.VariableTypes["String"]
            };

            variables.AddVariable(newVariable);
        }

        return true;
    }
}
