/*
 * Variable to measure, variable to store the length in, and next activity.
 */
namespace TextManipulationEvents.Length;

public class LengthParameters
{
    public string Text { get; set; }
    public string? Output { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
