/*
 * List variable name and the next activity ids for the true and false outcomes.
 */
namespace ListEvents.IsEmpty
{
    public class IsEmptyParameters
    {
        public string? VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
