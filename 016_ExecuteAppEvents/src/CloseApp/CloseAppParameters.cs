/*
 * Names the variable holding the Process to close, plus the next activity id.
 */
using System;

namespace ExecuteAppEvents.CloseApp;

public class CloseAppParameters
{
    public string VariableProcessName { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
