/*
 * JSON-mapped settings for conversion: the source list name, the target type name, the output name
 * and the next step.
 */
namespace ListEvents.Convert
{
    public class ConvertParameters
    {
        public string VariableName { get; set; }

        public string ConvertTo { get; set; }

        public string Output { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

    }
}
