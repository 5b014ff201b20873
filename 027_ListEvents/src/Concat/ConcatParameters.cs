/*
 * JSON-mapped settings for concatenation: the two source list names, whether duplicates are
 * dropped, the output name and the next step.
 */
namespace ListEvents.Concat
{
    public class ConcatParameters
    {
        public string VariableName { get; set; }

        public string VariableName2 { get; set; }

        public bool Duplicates { get; set; }

        public string Output { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
