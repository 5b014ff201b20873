/*
 * Performs a clipboard paste as a single workflow step. Paste.Execute builds a PasteActivity from
 * the generic activity and the context's variables and runs it synchronously. The activity stores
 * no variables; it only needs its parsed parameters for the id of the next activity.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using DataModels.Parameters;
using Engine.Clipboard;
using Exceptions.generic;
using Logger;
using Newtonsoft.Json;
using Parser;
using Translator;

namespace ClipboardEvents.Paste;

public class Paste : IEvent
{
    public string EventName { get; set; } = "Paste";
    public string Description { get; set; } = "Evento de pegado de portapapeles";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
        ILogger logger, CancellationToken cancellationToken)
    {
        var eventActivity = new PasteActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunPaste();
    }

    public object Clone()
    {
        var clonedObject = (Paste)MemberwiseClone();
        return clonedObject;
    }
}

internal class PasteActivity : BaseActivity
{
    private PasteParameters _parameters;

    /// <summary>
    /// Reflection copies each public property of the source activity by name before
    /// ActivityParameters is mapped, since the mapping reads that property.
    /// </summary>
    public PasteActivity(BaseActivity activity, List<DataModels.Variable> variables)
    {
        foreach (var propInfo in activity.GetType().GetProperties())
        {
            GetType().GetProperty(propInfo.Name).SetValue(this, propInfo.GetValue(activity, null), null);
        }

        var pasteParameters = JsonActivityParser.MapJsonToClass<PasteParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(pasteParameters, variables);
    }

    public ActivityResult RunPaste()
    {
        try
        {
            ClipboardEngine.ClipboardPaste();

            return BuildActivityResult(true, false, SingleOutput,
                0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            // Any exception from the paste becomes a failed result, still routed to
            // IdNextActivityTrue, with a localized ClipboardException wrapping the cause.
            return BuildActivityResult(false, true, SingleOutput,
                0, _parameters.IdNextActivityTrue,
                null,
                new ClipboardException(Localization.Translate("CB_ExceptionGeneralClipboardPaste", "BasicPackageTranslator"), ex));
        }
    }
}

/// <summary>
/// Only the next-activity id is configurable, and a null id is passed through unchanged.
/// </summary>
public class PasteParameters
{
    public Guid? IdNextActivityTrue { get; set; }
}
