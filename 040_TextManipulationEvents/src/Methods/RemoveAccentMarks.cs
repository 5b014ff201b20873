/*
 * Replaces the five acute-accented vowels, lowercase and uppercase, with their plain letters, so
 * "Canción" becomes "Cancion", and keeps any other marked letter. Each Replace is ordinal and
 * case-sensitive, which is why both cases are listed. The result goes to the output String
 * variable, updated if present and added otherwise, and the method returns true.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class RemoveAccentMarks
{
    internal static bool RemoveAccentMarksMethod(ref List<Variable?> variables, string text, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Replace("á","a").Replace("é","e").Replace("í","i").Replace("ó","o").Replace("ú","u").Replace("Á","A").Replace("É","E").Replace("Í","I").Replace("Ó","O").Replace("Ú","U"), output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Replace("á","a").Replace("é","e").Replace("í","i").Replace("ó","o").Replace("ú","u").Replace("Á","A").Replace("É","E").Replace("Í","I").Replace("Ó","O").Replace("Ú","U"),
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
