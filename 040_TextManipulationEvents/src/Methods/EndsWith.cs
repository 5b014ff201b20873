/*
 * Case-insensitive ordinal suffix test, so "Report.PDF" ends with ".pdf" is true.
 */
namespace TextManipulationEvents.Methods;

internal class EndsWith
{
    internal static bool EndsWithMethod(string text, string text2)
    {
        return text.EndsWith(text2, StringComparison.OrdinalIgnoreCase);
    }
}
