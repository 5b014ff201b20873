/*
 * Settings for shuffling: the list variable's name and the next step.
 */
namespace ListEvents.Shuffle
{
    public class ShuffleParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
    }
}
