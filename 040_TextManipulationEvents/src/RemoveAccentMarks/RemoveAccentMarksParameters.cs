/*
 * Variable to clean, variable for the result, and next activity.
 */
namespace TextManipulationEvents.RemoveAccentMarks;

public class RemoveAccentMarksParameters
{
    public Guid? IdNextActivityTrue { get; set; }
    public string Text { get; set; }
    public string Output { get; set; }
}
