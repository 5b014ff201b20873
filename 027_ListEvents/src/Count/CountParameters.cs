/*
 * JSON-mapped settings for counting: the list name, the next step, and an output name that
 * defaults to empty.
 */
namespace ListEvents.Count
{
    public class CountParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

        public string Output { get; set; } = "";
    }
}
