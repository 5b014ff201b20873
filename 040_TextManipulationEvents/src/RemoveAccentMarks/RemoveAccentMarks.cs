/*
 * Implements IEvent for the RemoveAccentMarks step: Execute builds a RemoveAccentMarksActivity
 * from the given activity and the context variables, then runs it with that same list and returns
 * its result. Nothing here awaits, so the returned task is already complete.
 */
using System.Text.Json;
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using Translator;
using TextManipulationEvents.Methods;

namespace TextManipulationEvents.RemoveAccentMarks;

public class RemoveAccentMarks : IEvent
{
    public string EventName { get; set; } = "RemoveAccentMarks";
    public string Description { get; set; } = "Remove Accent Marks Event";

    public async Task<ActivityResult> Execute(
        IExecutionContextData contextExecutionData,
        BaseActivity activity,
        ILogger logger,
        CancellationToken cancellationToken
    )
    {
        RemoveAccentMarksActivity eventActivity = new RemoveAccentMarksActivity(
            activity,
            contextExecutionData.Variables
        );
        return eventActivity.RunRemoveAccentMarks(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        // A shallow copy suffices because the only state is the two name strings.
        RemoveAccentMarks clone = (RemoveAccentMarks)MemberwiseClone();
        return clone;
    }
}
