/*
 * Settings for trimming a string list; the default TrimType trims both ends.
 */
namespace ListEvents.Trim
{
    public class TrimParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

        public string TrimType { get; set; } = "Start & End";
    }
}
