/*
 * Settings for sorting a list variable; Reverse set gives descending order.
 */
namespace ListEvents.Sort
{
    public class SortParameters
    {
        public string VariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar

        public bool Reverse { get; set; }
    }
}
