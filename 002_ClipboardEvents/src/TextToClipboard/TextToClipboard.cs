/*
 * Puts a configured text onto the clipboard as one workflow step. TextToClipboard.Execute builds a
 * TextToClipboardActivity from the generic activity and the context's variables, then runs it
 * synchronously. The constructor copies the base activity's properties and passes the mapped
 * parameters through ParseActivity2 together with the variables. RunTextToClipboard then writes
 * the _TextClipboard value, not TextClipboard.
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

namespace ClipboardEvents.TextToClipboard;

public class TextToClipboard : IEvent
{
    public string EventName { get; set; } = "TextToClipboard";
    public string Description { get; set; } = "Evento de guardar texto en portapapeles";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
        ILogger logger, CancellationToken cancellationToken)
    {
        var eventActivity = new TextToClipboardActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunTextToClipboard();
    }

    public object Clone()
    {
        var clonedObject = (TextToClipboard)MemberwiseClone();
        return clonedObject;
    }
}

internal class TextToClipboardActivity : BaseActivity
{
    private TextToClipboardParameters _parameters;

    public TextToClipboardActivity(BaseActivity activity, List<DataModels.Variable> variables)
    {
        foreach (var propInfo in activity.GetType().GetProperties())
        {
            GetType().GetProperty(propInfo.Name).SetValue(this, propInfo.GetValue(activity, null), null);
        }

        var textToClipboardParameters = JsonActivityParser.MapJsonToClass<TextToClipboardParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(textToClipboardParameters, variables);
    }

    public ActivityResult RunTextToClipboard()
    {
        try
        {
            // This reads _TextClipboard, so the clipboard gets whatever the parsed parameters hold
            // in that property rather than the raw TextClipboard value.
            ClipboardEngine.ClipboardSetText(_parameters._TextClipboard);

            return BuildActivityResult(true, false, SingleOutput,
                0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            // On failure the result is marked failed and keeps the same next-activity id. The
            // exception is wrapped in a localized ClipboardException.
            return BuildActivityResult(false, true, SingleOutput,
                0, _parameters.IdNextActivityTrue,
                null,
                new ClipboardException(Localization.Translate("CB_ExceptionGeneralTextToClipboard", "BasicPackageTranslator"), ex));
        }
    }
}

public class TextToClipboardParameters
{
    public Guid? IdNextActivityTrue { get; set; }
    /// <summary>
    /// Raw value from the activity JSON, tagged ParameterWithVariables.
    /// </summary>
    [ParameterWithVariables]
    public string TextClipboard { get; set; }
    /// <summary>
    /// Newtonsoft's JsonIgnore keeps this property out of JSON serialization and deserialization by
    /// name. It is the value RunTextToClipboard sends to the clipboard.
    /// </summary>
    [JsonIgnore]
    public string _TextClipboard { get; set; }
}
