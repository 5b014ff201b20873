/*
 * Takes a substring from a start index and stores it in the output String variable.
 * SubstringMethod picks the path: a positive length goes to SubstringToEndParameterMethod after
 * clamping, while zero or a negative length goes to SubstringToLengthMethod, which takes
 * everything from the start to the end.
 */
using DataModels;
using Extensions;
using GlobalVariables;

namespace TextManipulationEvents.Methods;

internal class Substring
{
    internal static bool SubstringMethod(ref List<Variable?> variables, string text, int? startSubstring, int substringLength, string output)
    {
        // A null start reaches .Value on either path and throws InvalidOperationException.
        if (substringLength > 0)
        {
            // A length that runs past the text is cut to what remains, so start 2 and length 10 on
            // "abcdef" become length 4, giving "cdef".
            if (substringLength + startSubstring > text.Length)
            {
                substringLength = text.Length - startSubstring.Value;
            }

            return SubstringToEndParameterMethod(ref variables, text, startSubstring.Value, substringLength, output);
        }
        else
        {
            return SubstringToLengthMethod(ref variables, text, startSubstring.Value, output);
        }

    }

    internal static bool SubstringToEndParameterMethod(ref List<Variable?> variables, string text, int startSubstring, int substringLength, string output)
    {
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Substring(startSubstring, substringLength),output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Substring(startSubstring, substringLength),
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

    internal static bool SubstringToLengthMethod(ref List<Variable?> variables, string text, int startSubstring, string output)
    {
        // This is the length from start to the end, so start 2 on "abcdef" gives 4 chars, "cdef";
        // a start past the end makes Substring throw.
        int newLength = text.Length - startSubstring;
        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Substring(startSubstring, newLength),output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Substring(startSubstring, newLength),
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
