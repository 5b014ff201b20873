/*
 * Names the variable that holds the Process, plus the next activity id.
 */
using System;

namespace ExecuteAppEvents.BringAppToFront;

public class BringAppToFrontParameters
{
    public string VariableName { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
