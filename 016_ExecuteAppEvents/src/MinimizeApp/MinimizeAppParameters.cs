/*
 * Names the variable holding the Process, plus the next activity id.
 */
using System;

namespace ExecuteAppEvents.MinimizeApp;

public class MinimizeAppParameters
{
    public string VariableName { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
