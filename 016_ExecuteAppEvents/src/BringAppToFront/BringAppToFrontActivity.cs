/*
 * Restores and focuses the main window of a Process held in a named variable, using the Win32
 * ShowWindow and SetForegroundWindow calls. The constructor copies the base activity's properties
 * and resolves the parameters against the variables. RunBringAppToFront then checks the variable
 * and builds the ActivityResult.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.Diagnostics;
using Extensions;
using System.Runtime.InteropServices;
using Translator;

namespace ExecuteAppEvents.BringAppToFront;

public class BringAppToFrontActivity : BaseActivity
{
    private BringAppToFrontParameters _parameters;

    #region ImportDLL
    private enum ShowWindowCommands
    {
        SW_RESTORE = 9,
    }

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);
    #endregion
    public BringAppToFrontActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copies each public property of the incoming activity onto this one by name, which fills
        // ActivityParameters for the parsing below. If the incoming activity has a property this
        // type lacks, GetProperty returns null and the call throws.
        foreach (var property in activity.GetType().GetProperties())
        {
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
        }

        var parameters = JsonActivityParser.MapJsonToClass<BringAppToFrontParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
    }

    public ActivityResult RunBringAppToFront(List<Variable> variables, ILogger logger)
    {
        try
        {
            var variableApp = variables.GetVariable(_parameters.VariableName);
            if (variableApp.Value is not Process process || process.MainWindowHandle == IntPtr.Zero)
                throw new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionWindowNotFound"));

            // Restoring first brings a minimized window back before it is focused; the return
            // values of both Win32 calls are ignored.
            ShowWindow(process.MainWindowHandle, ShowWindowCommands.SW_RESTORE);
            SetForegroundWindow(process.MainWindowHandle);

            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch(ExecuteAppException ex)
        {
            // This catch is separate so the window-not-found message is passed on as it is,
            // without being wrapped again.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionBringingAppToFront", "BasicPackageTranslator"), ex));
        }
    }
}
