/*
 * Triggers a clipboard copy and can store the copied text in a workflow variable. Copy.Execute
 * builds a CopyActivity from the generic activity and the context's variables and runs it
 * synchronously. The activity copies the base activity's properties and maps and parses its JSON
 * parameters. It then calls ClipboardEngine to copy, waits, and reads the text back into the
 * shared variable list.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using DataModels.Parameters;
using Engine.Clipboard;
using Exceptions;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Newtonsoft.Json;
using Parser;
using System.Threading;
using Translator;

namespace ClipboardEvents.Copy;

public class Copy : IEvent
{
    public string EventName { get; set; } = "Copy";
    public string Description { get; set; } = "Evento de copia al portapapeles";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
        ILogger logger, CancellationToken cancellationToken)
    {
        var eventActivity = new CopyActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunCopy(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        var clonedObject = (Copy)MemberwiseClone();
        return clonedObject;
    }
}

internal class CopyActivity : BaseActivity
{
    private CopyParameters _parameters;

    /// <summary>
    /// The property copy must come first, because the JSON mapping reads ActivityParameters, which
    /// this instance gets from that loop.
    /// </summary>
    public CopyActivity(BaseActivity activity, List<DataModels.Variable> variables)
    {
        foreach (var propInfo in activity.GetType().GetProperties())
        {
            GetType().GetProperty(propInfo.Name).SetValue(this, propInfo.GetValue(activity, null), null);
        }

        var copyParameters = JsonActivityParser.MapJsonToClass<CopyParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(copyParameters, variables);
    }

    public ActivityResult RunCopy(List<DataModels.Variable> variables,
        ILogger logger)
    {
        try
        {
            ClipboardEngine.ClipboardCopy();

            // Thread.Sleep takes milliseconds and blocks the current thread. With the default of
            // 100, the read below happens a tenth of a second after the copy, while a Delay of
            // zero or less reads at once.
            if (_parameters.Delay > 0) Thread.Sleep(_parameters.Delay);

            // Without an output name the copy still happens, but nothing is stored.
            if (!string.IsNullOrEmpty(_parameters.OutputVariableName))
            {
                var textCopied = ClipboardEngine.ClipboardGetText();

                // An existing variable is overwritten with the text. A missing one is created as a
                // String variable.
                if (variables.ContainsVariable(_parameters.OutputVariableName))
                {
                    variables.ModifyVariable(textCopied, _parameters.OutputVariableName);
                }
                else
                {
                    variables.AddVariable(new DataModels.Variable(_parameters.OutputVariableName,
                        Globals.VariableTypes["String"], textCopied));
                }
            }

            return BuildActivityResult(true, false, SingleOutput,
                0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            // Failures from the copy or the read yield a failed result routed to the same next
            // activity. It carries a ClipboardException with the original exception as its inner
            // exception.
            return BuildActivityResult(false, true, SingleOutput,
                0, _parameters.IdNextActivityTrue,
                null,
                new ClipboardException(Localization.Translate("CB_ExceptionGeneralClipboardCopy", "BasicPackageTranslator"), ex));
        }
    }
}

public class CopyParameters
{
    public string OutputVariableName { get; set; }
    /// <summary>
    /// Initialized to 100, this is the wait in milliseconds between the copy and the clipboard read
    /// in RunCopy.
    /// </summary>
    public int Delay { get; set; } = 100;
    public Guid? IdNextActivityTrue { get; set; }
}
