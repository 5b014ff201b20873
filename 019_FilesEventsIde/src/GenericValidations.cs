/*
 * Checks whether a non-empty string is an absolute Windows path, either rooted at a drive such as
 * C:\a\b or at a share such as \\srv\sh\b.
 */
using EventAuxiliaries;
using System.Text.RegularExpressions;

namespace FilesEventsIde
{
    public static class GenericValidations
    {
        public static bool PathOk(string path)
        {
            // Null and empty strings are rejected before the regex runs. Inside the regex,
            // directory segments must not contain dots. A path with a trailing backslash, or a
            // bare "C:\", fails to match.
            if (string.IsNullOrEmpty(path)) return false;
            else return (Regex.IsMatch(path, @"^(?:[a-zA-Z]\:|\\\\[\w\.]+\\[\w.$]+)\\(?:[\w \-]+\\)*[\w\-]([\w. \-])*$"));
        }
    }
}
