/*
 * Settings for uppercasing: the list variable's name and the next step.
 */
namespace ListEvents.ToUpper
{
    public class ToUpperParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
