/*
 * Code-behind for one assistant parameter row; ValueChanged stores the edited value and reports it
 * upward with ItemPosition.
 */
using System;
using System.Collections.Generic;
using DataModels;
using Microsoft.AspNetCore.Components;

namespace DllEventsIde;

public partial class DllIdeAssistantParameterEntry
{
    [Parameter]
    public string Name { get; set; }

    [Parameter]
    public Type ParameterType { get; set; }

    [Parameter]
    public string Value { get; set; }

    [Parameter]
    public IEnumerable<Variable> Variables { get; set; }

    [Parameter]
    public int ItemPosition { get; set; }

    [Parameter]
    public Action<string, int> UpdateParameter { get; set; } = default!;

    public void ValueChanged(object newValue)
    {
        // A non-string value makes this cast throw, so the callback is not invoked.
        Value = (string)newValue;
        UpdateParameter.Invoke(Value, ItemPosition);
    }
}
