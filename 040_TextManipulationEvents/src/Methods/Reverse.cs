/*
 * Reverses text char by char with LINQ Reverse and stores it in the output String variable, so
 * "abc" becomes "cba", while a surrogate pair ends up with its halves swapped. Existing output is
 * updated, otherwise it is added.
 */
using System.Linq;
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Reverse
{
    internal static bool ReverseMethod(ref List<Variable?> variables, string text, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(new string(text.Reverse().ToArray()),output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = new string(text.Reverse().ToArray()),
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
