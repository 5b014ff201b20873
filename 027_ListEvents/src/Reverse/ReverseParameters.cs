/*
 * Settings for reversing: the list variable's name and the next step.
 */
namespace ListEvents.Reverse
{
    public class ReverseParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
