/*
 * Reads the current clipboard text into a workflow variable as one step of an automation flow.
 * ClipboardToVariable is the IEvent entry point: Execute builds a ClipboardToVariableActivity from
 * the generic activity and the context's variable list, then runs it synchronously. The activity
 * copies the base activity's properties and maps its JSON parameters. It then writes the text into
 * the same variable list object the context holds, so the change is visible once the call returns.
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
using Translator;

namespace ClipboardEvents.ClipboardToVariable;

public class ClipboardToVariable : IEvent
{
    public string EventName { get; set; } = "ClipboardToVariable";
    public string Description { get; set; } = "Evento que guarda el portapapeles en una variable";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
        ILogger logger, CancellationToken cancellationToken)
    {
        var eventActivity = new ClipboardToVariableActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunClipboardToVariable(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        var clonedObject = (ClipboardToVariable)MemberwiseClone();
        return clonedObject;
    }
}

internal class ClipboardToVariableActivity : BaseActivity
{
    private ClipboardToVariableParameters _parameters;

    /// <summary>
    /// Copies each public property of the incoming activity onto this instance by name. This has to
    /// come before the JSON mapping below, which reads ActivityParameters from this instance.
    /// </summary>
    public ClipboardToVariableActivity(BaseActivity activity, List<DataModels.Variable> variables)
    {
        foreach (var propInfo in activity.GetType().GetProperties())
        {
            GetType().GetProperty(propInfo.Name).SetValue(this, propInfo.GetValue(activity, null), null);
        }

        var textBoxParameters = JsonActivityParser.MapJsonToClass<ClipboardToVariableParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(textBoxParameters, variables);
    }

    public ActivityResult RunClipboardToVariable(List<DataModels.Variable> variables,
        ILogger logger)
    {
        try
        {
            // A null or empty variable name skips the clipboard read entirely, and the step still
            // reports success.
            if (!string.IsNullOrEmpty(_parameters.OutputVariableName))
            {
                var textCopied = ClipboardEngine.ClipboardGetText();

                // An existing variable gets the new text in place. Otherwise a new String-typed
                // variable is added, so a second run with the same name takes the ModifyVariable
                // branch.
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
            // Any exception becomes a failed result that still points to IdNextActivityTrue. The
            // original exception is wrapped as the inner exception of a ClipboardException with a
            // localized message.
            return BuildActivityResult(false, true, SingleOutput,
                0, _parameters.IdNextActivityTrue,
                null,
                new ClipboardException(Localization.Translate("CB_ExceptionGeneralClipboardToVariable", "BasicPackageTranslator"), ex));
        }
    }
}

/// <summary>
/// Parameter shape mapped from the activity's JSON. IdNextActivityTrue is nullable, so a missing id
/// is passed on as null.
/// </summary>
public class ClipboardToVariableParameters
{
    public string OutputVariableName { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
}
