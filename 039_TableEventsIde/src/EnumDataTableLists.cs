/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace TableEventsIde
{
    internal class EnumDataTableLists
    {
    }
}
