/*
 * Variable to test and the next activity for each outcome.
 */
namespace TextManipulationEvents.IsNullOrEmpty;

public class IsNullOrEmptyParameters
{
    public string Text { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
    public Guid? IdNextActivityFalse { get; set; }
}
