/*
 * Splits text on a delimiter and can store one part in a String variable, the whole part list in a
 * list variable, or both. SplitMethod runs each branch only when its output name is given, and
 * returns true if either ran and false when neither did.
 */
using System.Linq;
using DataModels;
using Extensions;

namespace TextManipulationEvents.Methods;

internal class Split
{
    internal static bool SplitMethod(ref List<Variable?> variables, string text, string delimiter, int? position, string outputList, string outputPosition)
    {
        var result = false;
        // A null position fails >= 0, so the single-part branch is skipped.
        if (!string.IsNullOrEmpty(outputPosition) && position >= 0)
        {
            int parts = text.Split(delimiter).Length;
            // Out-of-range positions pick the last part, so "a,b,c" has 3 parts, position 5
            // becomes 2, and "c" is stored.
            if (position >= parts)
            {
                position = parts - 1;
            }

            result = SplitStringMethod(ref variables, text, delimiter, (int)position, outputPosition);
        }
            
        if (!string.IsNullOrEmpty(outputList))
        {
            result = SplitListMethod(ref variables, text, delimiter, outputList);
        }

        return result;
    }

    internal static bool SplitStringMethod(ref List<Variable> variables, string text, string delimiter,
        int position, string output)
    {
        // Creating the variable empty first lets one ModifyVariable call serve both cases.
        if (!variables.ContainsVariable(output)) variables.AddVariable(new Variable(output, GlobalVariables.Globals.VariableTypes["String"], null));
        variables.ModifyVariable(text.Split(delimiter)[position], output);
        return true;
    }

    internal static bool SplitListMethod(ref List<Variable?> variables, string text, string delimiter,  string output)
    {
        List<string> items = new List<string>();
            
        var result = text.Split(delimiter).ToList();

        for (int i = 0; i < result.Count; i++)
        {
            items.Add((string)result[i].ToString().ParseValue("String"));
        }


        if (!variables.ContainsVariable(output)) variables.AddVariable(new Variable(output, GlobalVariables.Globals.VariableTypes["String"], null, false, true));
        variables.ModifyVariable(items,output);

        return true;
    }
}
