/*
 * JSON-mapped settings for the difference: the two list names, the output name and the next step.
 */
namespace ListEvents.Except
{
    public class ExceptParameters
    {
        public string VariableName { get; set; }

        public string VariableName2 { get; set; }

        public string Output { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

    }
}
