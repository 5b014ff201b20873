/*
 * Runs a shell command or a script file as a workflow event, through cmd.exe or powershell.exe,
 * and hands the captured text back to the workflow. CmdEvents.Execute builds a CmdActivity, which
 * copies the incoming activity's properties and parses its JSON parameters into CmdParameters.
 * RunCmdEvent then resolves the file path, picks cmd or PowerShell from ExecuteIn, and turns
 * success or any exception into an ActivityResult. Both branches finish in SaveResult, which
 * writes non-empty output either to a workflow variable or to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DataModels.ExecutionContext.V1;
using DataModels;
using Parser;
using DataModels.Interfaces;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json;
using DataModels.Parameters;
using Translator;
using Exceptions;
using Exceptions.generic;
using System.Management.Automation;
using Engine.Clipboard;
using GlobalVariables;
using Extensions;
using Logger;

namespace CmdEvents
{
    public class CmdEvents : IEvent
    {
        public string EventName { get; set; } = "Cmd";

        public string Description { get; set; } = "Evento de interacción mediante cmd";

        /// <summary>
        /// Marked async but awaits nothing, so the whole command runs synchronously on the caller's
        /// thread before the task completes; the cancellation token is not passed on.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new CmdActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunCmdEvent(contextExecutionData.Variables, logger, contextExecutionData.ProjectPath);
        }

        public object Clone()
        {
            // Shallow copy; the only state is the two string properties, so the clone shares
            // nothing mutable with this instance.
            CmdEvents clonedEvent = (CmdEvents)this.MemberwiseClone();

            return clonedEvent;
        }
    }

    class CmdActivity : BaseActivity
    {
        CmdParameters _parameters;
        /// <summary>
        /// Copies every public property of the given activity onto this instance by matching name,
        /// so that inherited members such as ActivityParameters are filled before the parameters
        /// are parsed below.
        /// </summary>
        public CmdActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                var value = property.GetValue(activity);
                var field = GetType().GetProperty(property.Name);
                field.SetValue(this, value);
            }

            // Se mapea el BaseActivity con la clase de los parametros del V2
            var activityClass = JsonActivityParser.MapJsonToClass<CmdParameters>(ActivityParameters);
            // Variables are passed in with isEvent set, and the parsed result replaces the mapped
            // instance as the parameter set used by every later method.
            _parameters = JsonActivityParser.ParseActivity2(activityClass, variables, isEvent: true);
        }

        /// <summary>
        /// The path is resolved before the branch because both the cmd and PowerShell branches fall
        /// back to it when Command is empty.
        /// </summary>
        public ActivityResult RunCmdEvent(List<Variable> variables, ILogger logger, string projectPath)
        {
            try
            {
                //Obtencion de path
                string path = base.GetProjectFilePath(projectPath, _parameters._Path);
                if (_parameters.ExecuteCmd)
                    ExecuteCommandCmd(ref variables, path);
                else
                    ExecuteCommandPowerShell(ref variables, path);

                var result = true;
                var executionException = false;
                var noNext = _parameters.IdNextActivityTrue;
                // On success only the true branch is given and the false branch is null; the
                // failure path below passes both ids plus a CmdException that wraps the original
                // exception.
                return BuildActivityResult(result, executionException, SingleOutput, 0, noNext, null, (CustomException)null);
            }
            catch (Exception ex)
            {
                var exceptionMessage = Localization.Translate("CMD_ExceptionExecutingCommand", "BasicPackageTranslator");
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new CmdException(exceptionMessage, ex));
            }
        }

        /// <summary>
        /// Starts powershell.exe with -NoProfile -Command and returns trimmed text: standard error
        /// if the exit code is non-zero and error text exists, otherwise standard output. For
        /// example, exit code 1 with no error text still returns standard output.
        /// </summary>
        public string Command(string command)
        {
            using (PowerShell shell = PowerShell.Create())
            {
                string result = string.Empty;
                // ShowCmdExecution drives both CreateNoWindow and WindowStyle, so a false value
                // keeps the window fully hidden.
                var startInfo = new ProcessStartInfo
                {
                    FileName = "powershell.exe",
                    ArgumentList = { "-NoProfile", "-Command", command },
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true,
                    UseShellExecute = false,
                    CreateNoWindow = _parameters.ShowCmdExecution ? false : true,
                    WindowStyle = _parameters.ShowCmdExecution ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden // oculta la ventana por completo
                };

                var process = new Process { StartInfo = startInfo, EnableRaisingEvents = true };
                var output = new StringBuilder();
                var errorOutput = new StringBuilder();

                // Capturar la salida en tiempo real
                process.OutputDataReceived += (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        output.AppendLine(e.Data);
                    }
                };

                process.ErrorDataReceived += (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        errorOutput.AppendLine(e.Data);
                    }
                };

                try
                {
                    process.Start();
                    // Both streams are read asynchronously after Start so neither pipe can fill
                    // and block the child; the parameterless WaitForExit also waits for these
                    // handlers to drain.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    process.WaitForExit();

                    if (process.ExitCode != 0 && errorOutput.Length > 0)
                        return errorOutput.ToString().Trim();

                    return output.ToString().Trim();
                }
                catch (Exception ex)
                {
                    // Any start or wait failure is rethrown as a CmdException whose message is the
                    // translated text followed by the original exception's full string.
                    throw new CmdException($"{Localization.Translate("CMD_ExceptionExecutingPSFile", "BasicPackageTranslator")} {ex}");
                }
            }
        }

        /// <summary>
        /// Command takes priority over the resolved path; if both are empty nothing runs and
        /// SaveResult is never called, so variables and clipboard stay unchanged.
        /// </summary>
        private void ExecuteCommandCmd(ref List<Variable> variables, string path)
        {
            string response = string.Empty;
            if (!string.IsNullOrEmpty(_parameters.Command) || !string.IsNullOrEmpty(path))
            {
                string? cmdCommand = null;

                // Determinar el comando a ejecutar
                if (!string.IsNullOrEmpty(_parameters.Command))
                    cmdCommand = _parameters.Command;
                else if (!string.IsNullOrEmpty(path))
                    cmdCommand = path;

                if (string.IsNullOrEmpty(cmdCommand))
                {
                    throw new CmdException(Localization.Translate("CMD_ExceptionProcessingCommand", "BasicPackageTranslator"));
                }

                // Configurar el proceso
                var startInfo = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/C \"" + cmdCommand + "\"", // "/C" indica que se debe ejecutar el comando y luego cerrar
                    CreateNoWindow = _parameters.ShowCmdExecution ? false : true,
                    UseShellExecute = false, // No usa el shell por defecto
                    RedirectStandardOutput = true, // Redirige la salida estándar para leer el resultado
                    WindowStyle = _parameters.ShowCmdExecution ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden // oculta la ventana por completo
                };

                // Iniciar el proceso y capturar la salida
                try
                {
                    using (var process = Process.Start(startInfo))
                    {
                        var output = process.StandardOutput.ReadToEndAsync(); // se lee mientras se espera, para que no se llene la tubería
                        if (_parameters.WaitForExit)
                        {
                            process.WaitForExit(); // Esperar a que el proceso termine
                        }

                        // Reading Result blocks until standard output closes, so even when
                        // WaitForExit is false this call returns only once the child has closed
                        // its output.
                        response = output.Result;
                    }
                }
                catch (Exception ex)
                {
                    throw new CmdException($"{Localization.Translate("CMD_ExceptionExecutingCMD", "BasicPackageTranslator")} {ex}");
                }

                SaveResult(ref variables, response);
            }
        }

        /// <summary>
        /// Unlike the cmd branch, SaveResult is called even when no command or path is set; the
        /// null response is then ignored there.
        /// </summary>
        private void ExecuteCommandPowerShell(ref List<Variable> variables, string path)
        {
            string? response = null;
            if (!string.IsNullOrEmpty(_parameters.Command) || !string.IsNullOrEmpty(path))
            {
                if (!string.IsNullOrEmpty(_parameters.Command))
                    response = Command(_parameters.Command);
                else
                    response = Command(path);
            }

            SaveResult(ref variables, response);
        }

        /// <summary>
        /// Empty or null output is dropped in both modes, so an earlier clipboard content or
        /// variable value is kept when a command prints nothing.
        /// </summary>
        private void SaveResult(ref List<Variable> variables, string? result)
        {
            if (!_parameters.SaveAsVariable)
            {
                if (!string.IsNullOrEmpty(result))
                    ClipboardEngine.ClipboardSetText(result);
            }
            else
            {
                if (!string.IsNullOrEmpty(result))
                {
                    //Si existe la variable para guardar se modifica si no se agrega
                    if (variables.ContainsVariable(_parameters.VariableName))
                        variables.ModifyVariable(result, _parameters.VariableName);
                    else
                        variables.AddVariable(new Variable(_parameters.VariableName, Globals.VariableTypes["String"], result));
                }
            }
        }
    }

    /// <summary>
    /// Holds the parsed event parameters; Path is the serialized value, while _Path, SaveAsVariable
    /// and ExecuteCmd are excluded from JSON.
    /// </summary>
    public class CmdParameters
    {

        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }

        #region ExecutePS
        /// <summary>
        /// Comando que se quiere ejecutar
        /// </summary>
        public string? Command { get; set; }
        /// <summary>
        /// Mostrar ejecución de comando
        /// </summary>
        public bool ShowCmdExecution { get; set; }
        #endregion

        #region ExecuteCMD
        /// <summary>
        /// Indica si se debe esperar a que termine la ejecución del comando
        /// </summary>
        public bool WaitForExit { get; set; }
        /// <summary>
        /// Nombre de la variable donde se guardara el resultado
        /// </summary>
        public string VariableName { get; set; }
        #endregion

        #region Common
        /// <summary>
        /// Path del archivo a ejecutar / leer
        /// </summary>
        [ParameterWithVariables]
        public string? Path { get; set; }
        /// <summary>
        /// _Path is the value handed to GetProjectFilePath, and being JSON-ignored it is never read
        /// from the activity's JSON.
        /// </summary>
        [JsonIgnore]
        public string? _Path { get; set; }

        public string? SaveAs { get; set; }
        [JsonIgnore]
        public bool SaveAsVariable { get => SaveAs == "Variable"; set { } }

        /// <summary>
        /// Ejecutar comando en cmd
        /// </summary>
        public string? ExecuteIn { get; set; }
        [JsonIgnore]
        public bool ExecuteCmd { get => ExecuteIn == "Cmd"; set { } }
        #endregion
    }
}
