/*
 * Settings for lowercasing: the list variable's name and the next step.
 */
namespace ListEvents.ToLower
{
    public class ToLowerParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
