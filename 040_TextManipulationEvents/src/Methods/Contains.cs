/*
 * Case-insensitive ordinal substring test, so "Banana" contains "NAN" is true.
 */
namespace TextManipulationEvents.Methods;

internal class Contains
{
    internal static bool ContainsMethod(string text, string text2)
    {
        return text.Contains(text2, StringComparison.OrdinalIgnoreCase);
    }
}
