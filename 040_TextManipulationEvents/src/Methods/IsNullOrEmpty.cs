/*
 * Reports whether text is null or has zero length; whitespace alone counts as not empty.
 */
namespace TextManipulationEvents.Methods;

internal class IsNullOrEmpty
{
    internal static bool IsNullOrEmptyMethod(string text)
    {
        return string.IsNullOrEmpty(text);
    }

}
