/*
 * Maximizes the main window of a Process held in a named variable through the Win32 ShowWindow
 * call. The constructor copies the base activity's properties by reflection and resolves the
 * parameters against the variables. RunMaximizeApp then checks the variable and builds the
 * ActivityResult.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using Extensions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Translator;

namespace ExecuteAppEvents.MaximizeApp;

internal class MinimizeAppActivity : BaseActivity
{
    private MinimizeAppParameters _parameters;

    #region ImportDLL
    private enum ShowWindowCommands
    {
        SW_MAXIMIZE = 3,
    }

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);

    #endregion

    public MinimizeAppActivity(BaseActivity activity, List<Variable> variables)
    {
        foreach (var property in activity.GetType().GetProperties())
        {
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
        }

        var parameters = JsonActivityParser.MapJsonToClass<MinimizeAppParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
    }

    public ActivityResult RunMaximizeApp(List<Variable> variables, ILogger logger)
    {
        try
        {
            var variableApp = variables.GetVariable(_parameters.VariableName);
            // A missing Process or a zero window handle, as with a console program or an exited
            // one, ends in the catch with the window-not-found message.
            if (variableApp.Value is not Process process || process.MainWindowHandle == IntPtr.Zero)
                throw new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionWindowNotFound"));

            // The return value of ShowWindow is ignored, so a window that does not change still
            // counts as success.
            ShowWindow(process.MainWindowHandle, ShowWindowCommands.SW_MAXIMIZE);

            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch (ExecuteAppException ex)
        {
            // This catch is separate so the window-not-found message is passed on unwrapped; other
            // exceptions get the maximizing message.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionMaximizingApp", "BasicPackageTranslator"), ex));
        }
    }
}
