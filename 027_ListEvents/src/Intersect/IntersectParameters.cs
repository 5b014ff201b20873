/*
 * Input list names, output variable name and next activity id for the intersect activity.
 */
namespace ListEvents.Intersect
{
    public class IntersectParameters
    {
        public string? VariableName { get; set; }
        public string? VariableName2 { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public string Output { get; set; } = "";
    }
}
