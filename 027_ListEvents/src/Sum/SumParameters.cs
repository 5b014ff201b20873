/*
 * Settings for summing a numeric list into the variable named Output.
 */
namespace ListEvents.Sum
{
    public class SumParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

        public string Output { get; set; } = "";
    }
}
