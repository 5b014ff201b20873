/*
 * JSON-mapped settings for clearing: the list variable name and the next step.
 */
namespace ListEvents.Clear
{
    public class ClearParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
