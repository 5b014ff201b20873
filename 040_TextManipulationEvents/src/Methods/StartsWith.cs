/*
 * Case-insensitive ordinal prefix test, so "Hello" starts with "he" is true.
 */
using DataModels;
using Extensions;

namespace TextManipulationEvents.Methods;

internal class StartsWith
{
    internal static bool StartsWithMethod(ref List<Variable?> variables, string text, string text2)
    {
        return text.StartsWith(text2, StringComparison.OrdinalIgnoreCase);
    }
}
