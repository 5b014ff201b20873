/*
 * Starts a program and waits up to a timeout for its main window, then keeps the running Process
 * in an output variable. RunExecuteApp resolves the path and builds the ActivityResult. ExecuteApp
 * starts the process and disposes it if no window appears, WaitForMainWindowAsync does the
 * waiting, and AddVariable writes the variable.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Translator;

namespace ExecuteAppEvents.ExecuteApp;

internal class ExecuteAppActivity : BaseActivity
{
    private ExecuteAppParameters _parameters;

    public ExecuteAppActivity(BaseActivity activity, List<Variable> variables)
    {
        foreach (var property in activity.GetType().GetProperties())
        {
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
        }

        var parameters = JsonActivityParser.MapJsonToClass<ExecuteAppParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
    }

    public async Task<ActivityResult> RunExecuteApp(List<Variable> variables, ILogger logger, string projectPath)
    {
        try
        {
            string path = GetProjectFilePath(projectPath, _parameters._Path);
            // ExecuteApp's bool is the first flag, and both next-activity ids are passed, so a
            // program whose window never appears is reported through the result rather than as an
            // exception.
            return BuildActivityResult(await ExecuteApp(variables, path, _parameters._TimeOut, _parameters.OutputVariableName), false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionExecutingApp", "BasicPackageTranslator"), ex));
        }
    }

    private async Task<bool> ExecuteApp(List<Variable> variables, string path, int timeout, string outputVariableName)
    {
        Process process = null;
        try
        {
            process = new Process
            {
                StartInfo = new ProcessStartInfo(path)
            };
            process.Start();
            // The token and the waiter get the same limit. With the default of 30 the whole wait
            // stays near 30 s, because the token starts counting before the input-idle wait. A
            // negative value makes this constructor throw, which sends control to the catch.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeout));
            bool processOpen = await WaitForMainWindowAsync(process, TimeSpan.FromSeconds(timeout), cts.Token);
            // On success the Process is not disposed, because the variable now holds it. Dispose
            // only releases the handle; the started program keeps running.
            if (processOpen) AddVariable(variables, process, outputVariableName);
            else process.Dispose();
            return processOpen;
        }
        catch (Exception ex)
        {
            process?.Dispose();
            throw new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionExecutingApp", "BasicPackageTranslator"), ex);
        }
    }

    public static async Task<bool> WaitForMainWindowAsync(Process process, TimeSpan timeout, CancellationToken cancellationToken = default)
    {
        if (process == null) return false;

        // Espera inicial
        try
        {
            // The token only keeps this task from starting; once running, WaitForInputIdle can
            // block for the full timeout. It throws InvalidOperationException for a process with
            // no graphical interface, which is read here as no window.
            await Task.Run(() => process.WaitForInputIdle((int)timeout.TotalMilliseconds), cancellationToken);
        }
        catch (InvalidOperationException)
        {
            return false;
        }
        catch (OperationCanceledException)
        {
            return false;
        }

        var sw = Stopwatch.StartNew();

        // Polls every 50 ms and checks for exit before checking the window handle; the stopwatch
        // is a second limit beside the token.
        while (!cancellationToken.IsCancellationRequested)
        {
            if (process.HasExited)
                return false;

            if (process.MainWindowHandle != IntPtr.Zero)
                return true;

            if (sw.Elapsed > timeout)
                return false;

            try
            {
                await Task.Delay(50, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        return false;
    }

    public bool AddVariable(List<Variable> variables, Process process, string outputVariableName)
    {
        // A variable of that name is overwritten with the Process; otherwise a new non-list
        // Application variable is added.
        if (variables.ContainsVariable(outputVariableName))
            variables.ModifyVariable(process, outputVariableName);
        else
            variables.AddVariable(new Variable()
            {
                Name = outputVariableName,
                ExpandedType = BasicPackageCommonData.VariableTypeDefinitions.VariableTypes["Application"],
                Value = process,
                IsList = false,
                IsInternal = false,
                IsTable = false
            });

        return true;
    }
}
