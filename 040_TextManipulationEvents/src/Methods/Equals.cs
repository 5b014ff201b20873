/*
 * Case-insensitive ordinal equality that returns false instead of throwing when either text is
 * null.
 */
namespace TextManipulationEvents.Methods;

internal class Equals
{
    internal static bool EqualsMethod(string text, string text2)
    {
        if (text == null || text2 == null) return false;

        return text.Equals(text2, StringComparison.OrdinalIgnoreCase);
    }
}
