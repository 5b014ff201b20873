/*
 * Backs a modal dialog for editing a code snippet: its usings, its body, the workflow variables
 * passed in as arguments, and an optional return variable. On initialization it reads these from
 * the modal's parameter collection and lists the selected workflow's variable names. On accept it
 * writes the edits back and, if the snippet changed and is not empty, compiles it. To compile, it
 * generates a temporary project and runs `dotnet build`, then creates or updates a DLL reference
 * record. A timer animates progress text while compiling. The isAlreadyCompiled flag is cleared by
 * edits to the code, usings or arguments, so that accept knows to rebuild.
 */
using IDELibrary.Shared.Modal.ModalTemplates;
using Microsoft.AspNetCore.Components;
using static System.Net.Mime.MediaTypeNames;
using static System.Collections.Specialized.BitVector32;
using IDELibrary.DllManagementData;
using System.Diagnostics;
using System.Data;
using System.Text.RegularExpressions;
using IDELibrary.Core;
using Translator;
using IDELibrary.Shared.Modal.Service;
using GlobalVariables;
using System.ComponentModel.DataAnnotations;
using IDELibrary.Services;
using CompoundDataModels.Parameters;
using System.Collections.Generic;
using DataModels;
using CompoundDataModels.Variables;

namespace InvokeCodeEventsIde
{
    public partial class InvokeCodeIdeAssistant : ComponentBase
    {        
        private bool isCodeExpanded = false;
        /// <summary>
        /// Names of the selected workflow's variables, filled in OnInitialized and used to filter
        /// stored arguments.
        /// </summary>
        private List<string> variablesNames = new List<string>();        
        /// <summary>
        /// Ordered argument names; their order becomes the parameter order of the generated method.
        /// </summary>
        private List<string> argumentList = new List<string>();

        /// <summary>
        /// Read through lambdas handed to both modal buttons, so its value is evaluated when the
        /// buttons query it.
        /// </summary>
        private bool isCompiling = false;
        /// <summary>
        /// Cycled by UpdateMessage so the trailing dots animate while a build runs.
        /// </summary>
        private List<string> compilationMessages = new List<string>
        {           
            "Comprobando código" ,
            "Comprobando código.",
            "Comprobando código..",
            "Comprobando código..."
        };

        /// <summary>
        /// Wraps modulo the message count, giving the sequence 0, 1, 2, 3, 0 and so on.
        /// </summary>
        private int currentMessageIndex = 0;

        [CascadingParameter]
        public GenericModal Parent { get; set; }


        private string _usings;
        private string _code;
        private string _variableName;


        /// <summary>
        /// True when compilationResult describes the current code, usings and arguments.
        /// </summary>
        private bool isAlreadyCompiled;
        private string textColor;

        /// <summary>
        /// Created in TestCode and disposed either at the end of Compilation or in TestCode's catch
        /// block.
        /// </summary>
        private System.Threading.Timer timer;

        [Inject]
        public DataIdeService DataIde{ get; set; }
        
        /// <summary>
        /// The backing field is replaced only when the value really differs, so assigning the same
        /// text keeps the previous compile result valid.
        /// </summary>
        private string usings
        {
            get => _usings;
            set
            {
                if (_usings != value)
                {
                    isAlreadyCompiled = false;
                    _usings = value;
                }
            }
        }

        private string code
        {
            get => _code;
            set
            {
                if (_code != value)
                {
                    isAlreadyCompiled = false;
                    _code = value;
                }
            }
        }

        private string returnVariable { get; set; }
        private string compilationResult { get; set; }

        /// <summary>
        /// Comes from the DllName parameter; it names the project and the output file, and
        /// ButAccept parses it as a Guid.
        /// </summary>
        private string dllName { get; set; }
        private bool isCompilationOk { get; set; }

        /// <summary>
        /// The setter appends non-empty names that are not yet listed, so duplicates are skipped;
        /// it does not clear isAlreadyCompiled.
        /// </summary>
        private string variableName
        {
            get => _variableName;
            set
            {
                if (!string.IsNullOrEmpty(value) && !argumentList.Contains(value))
                {
                    argumentList.Add(value);
                }
            }
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
            

            // The cast throws if the modal input is not a ParameterTemplateCollection.
            var parameters = (ParameterTemplateCollection)Parent.InputValue;
            
            if (parameters["DllName"].ParameterData != null)
                dllName = parameters["DllName"].ParameterData.ToString();

            if (parameters["CompilationResult"].ParameterData != null)
            {
                compilationResult = parameters["CompilationResult"].ParameterData.ToString();
                // The checks run in order, so a result containing both "errores" and "warnings" is
                // red. For example, "Código compilado con warnings: ..." gives blue, and "Codigo
                // compilado correctamente!" gives green.
                if (compilationResult.Contains("errores"))
                {
                    textColor = "red";
                                
                }
                else if (compilationResult.Contains("warnings"))
                {
                    textColor = "blue";
                }
                else if (compilationResult.Contains("correctamente"))
                {
                    textColor = "green";
                }
                else
                {
                    textColor = "black";
                }

                // A stored result is treated as matching the stored code.
                isAlreadyCompiled = true;
            }
            else
            {
                isAlreadyCompiled = false;
            }

            variablesNames = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables)
                .Select(v => v.Name).ToList();

            // These assignments go through the property setters, which compare against null
            // backing fields, so a non-null stored Code or Usings sets isAlreadyCompiled back to
            // false after the assignment above.
            if (parameters["Code"].ParameterData != null)
                code = parameters["Code"].ParameterData.ToString();

            if (parameters["Usings"].ParameterData != null)
                usings = parameters["Usings"].ParameterData.ToString();

            if (parameters["ReturnArgument"].ParameterData != null)           
                returnVariable = parameters["ReturnArgument"].ParameterData.ToString();

            // Intersect keeps only stored arguments that still exist as workflow variables, in
            // variablesNames order and without duplicates.
            if(parameters["Arguments"].ParameterData != null)
                argumentList = variablesNames.Intersect((List<string>)parameters["Arguments"].ParameterData).ToList();

            StateHasChanged();


            // Accept is wired to ButAccept in the third slot and Cancel to ButCancel in the
            // second; both receive a lambda reading isCompiling.
            Parent.SetButtons(new List<ButtonParams>() { new ButtonParams(Localization.Translate("Accept"), null, ButAccept, null, false, true, ()=> isCompiling), new ButtonParams(Localization.Translate("Cancel"), ButCancel,null, null, true, true, ()=>isCompiling) });
        }

        /// <summary>
        /// Starts the timer, which fires immediately and then every 500 ms, and runs Compilation
        /// off the render thread.
        /// </summary>
        private async Task TestCode()
        {
            isCompiling = true;
            timer = new System.Threading.Timer(UpdateMessage, null, 0, 500); // Cada 500 ms

            try
            {
                // Task.Run unwraps the async lambda, so this await waits for Compilation to finish
                // and rethrows its exceptions into the catch.
                await Task.Run(() => Compilation());
            }
            catch (Exception ex)
            {
                timer.Dispose();
                compilationResult = "Código con errores: " + Environment.NewLine + " " + ex.Message;
                textColor = "red";
                isCompilationOk = false;
            }

            isCompiling = false;
        }


        /// <summary>
        /// Runs on a timer thread, so rendering is marshalled back through InvokeAsync.
        /// </summary>
        private void UpdateMessage(object state)
        {
            textColor = "black";

            if (isCompiling)
            {
                compilationResult = compilationMessages[currentMessageIndex];
                currentMessageIndex = (currentMessageIndex + 1) % compilationMessages.Count;
                InvokeAsync(StateHasChanged);
            }
            else
            {
                InvokeAsync(StateHasChanged);
            }            
        }


        private void UpdateArgument(int index, string args)
        {
            var value = args;
            // Empty values and out-of-range indexes are ignored and leave the compile state
            // untouched.
            if (!string.IsNullOrEmpty(value) && index >= 0 && index < argumentList.Count)
            {
                argumentList[index] = value;
                isAlreadyCompiled = false;
            }
           
        }

        private void RemoveArgument(string argument)
        {
            // Removes only the first match; the compile state is reset even when the name was not
            // present.
            argumentList.Remove(argument);
            isAlreadyCompiled = false;
        }

        /// <summary>
        /// Writes the edited values first, compiles if needed, then stores the result and success
        /// flag before registering the DLL.
        /// </summary>
        public async Task ButAccept()
        {
            var parameters = (ParameterTemplateCollection)Parent.InputValue;

            parameters["Code"].UpdateValue(code);
            parameters["Usings"].UpdateValue(usings);
            parameters["ReturnArgument"].UpdateValue(returnVariable);
            parameters["Arguments"].UpdateValue(argumentList);

            // An empty snippet skips compilation, so isCompilationOk keeps whatever value it
            // already had, false by default.
            if (!isAlreadyCompiled && !string.IsNullOrEmpty(code))
            {
                await Task.Run(() => TestCode());
            }

            parameters["CompilationResult"].UpdateValue(compilationResult);
            parameters["CompilationOk"].UpdateValue(isCompilationOk);

            if (isCompilationOk)
            { 
                // Same folder that Compilation builds into; the DLL path below follows the dotnet
                // build output layout for net8.0 Debug.
                var tempPath = Path.Combine(Globals.LocalUserPath, "InvokeCodeProject");

                // Compares Guid.ToString() text with dllName, so it matches only when dllName uses
                // that same format.
                var dllReference = DataIde.DataManagementInstance.DllReferences.FirstOrDefault(dll => dll.Id.ToString() ==  dllName);

                if(dllReference == null)
                {
                    //Crear Dll
                    dllReference = new DllReferenceData();
                    // Guid.Parse throws if dllName is not Guid text.
                    dllReference.Id = Guid.Parse(dllName);
                    dllReference.IsInternal = true;
                    dllReference.Version = 1;
                    dllReference.Name = dllName;
                    dllReference.MainDll = new DllFile(dllName + ".dll", 1, Path.Combine(tempPath, "bin", "Debug", "net8.0", dllName + ".dll"));
                    dllReference.AddReference(DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                    DataIde.DllReferenceDataManagement.CreateDllReference(dllReference);


                }
                else
                {
                    //Actualizar dll
                    dllReference.MainDll.UpdatePath = Path.Combine(tempPath, "bin", "Debug", "net8.0", dllName + ".dll");
                    // The reference and its main file are each bumped by one on every successful
                    // accept.
                    dllReference.Version += 1;
                    dllReference.MainDll.Version += 1;

                    DataIde.DllReferenceDataManagement.UpdateDllReference(dllReference);
                }

                parameters["DllReferenceId"].UpdateValue(Guid.Parse(dllName));

                //borrar dll temporal
                if (Directory.Exists(tempPath))
                    Directory.Delete(tempPath, true);

            }

            // Closes with the updated parameter collection as the result payload.
            await Parent.CloseAsync(IDELibrary.Shared.Modal.Service.ModalResult.Ok(parameters));
        }


        public async Task ButCancel()
        {
            // Cancel also returns Ok, but with no parameters, so the caller receives nothing to
            // apply.
            Parent.CloseAsync(IDELibrary.Shared.Modal.Service.ModalResult.Ok());
        }

        private void ToggleCodeExpand()
        {
            isCodeExpanded = !isCodeExpanded;
        }

        /// <summary>
        /// Writes a csproj and a source file into a fresh temporary folder, builds them with the
        /// dotnet CLI, and turns the build output into a result message, color and flags.
        /// </summary>
        private async Task Compilation()
        {
            var tempPath = Path.Combine(Globals.LocalUserPath, "InvokeCodeProject");

            // Clearing the folder first keeps files from an earlier build out of this one.
            if (Directory.Exists(tempPath))
                Directory.Delete(tempPath, true);

            isCompiling = true;
            string csprojText = @"<Project Sdk=""Microsoft.NET.Sdk"">  <PropertyGroup>    <TargetFramework>net8.0</TargetFramework>  </PropertyGroup></Project>";

            string arguments = string.Empty;

            if (argumentList.Count > 0)
                arguments = string.Join(", ", argumentList.Select(a => $"{DataIde.DataManagementInstance.Variables.Where(v => v.Variable.Name == a).Select(v => v.Variable.ExpandedType.DotnetType).FirstOrDefault()} {a}"));

            var returnType = "void";

            if (!string.IsNullOrEmpty(returnVariable))
                returnType = DataIde.DataManagementInstance.Variables.Where(v => v.Variable.Name == returnVariable).Select(v => v.Variable.ExpandedType.DotnetType).FirstOrDefault()?.ToString();

            // The usings go above a static class whose single static method has the snippet as its
            // body.
            string fakeCode = $@"{usings}
                                     public static class InvokeCode
                                     {{
                                         public static {returnType} method({arguments})
                                         {{            
                                             {code}                    
                                         }}
                                     }}";


            Directory.CreateDirectory(tempPath);

            using (FileStream fStream = System.IO.File.Create(Path.Combine(tempPath, dllName + ".csproj")))
            {
                byte[] bytes = new System.Text.UTF8Encoding(true).GetBytes(csprojText);
                fStream.Write(bytes, 0, bytes.Length);
            }

            // Se cierra automáticamente gracias al using
            using (FileStream fStream = System.IO.File.Create(Path.Combine(tempPath, "InvokeCode.cs")))
            {
                byte[] bytes = new System.Text.UTF8Encoding(true).GetBytes(fakeCode);
                fStream.Write(bytes, 0, bytes.Length);
            }


            Process p = new Process();
            p.StartInfo.FileName = "dotnet";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;


            // Forces English CLI output so the "error" and "warning" patterns below can match.
            p.StartInfo.Environment["DOTNET_CLI_UI_LANGUAGE"] = "en";
            p.StartInfo.ArgumentList.Add("build");
            p.StartInfo.ArgumentList.Add(tempPath);
            p.Start();

            // Se lee el stream sincrónicamente.
            string output = p.StandardOutput.ReadToEnd();

            p.WaitForExit();


            // Each match runs from the keyword up to the first "[", for example "error CS1002: ;
            // expected " from a line ending in a bracketed project path.
            Regex regexError = new Regex(@"(error) [^:]+:[^\[]+");
            Regex regexWarning = new Regex(@"(warning) [^:]+:[^\[]+");

            MatchCollection matchesErrors = regexError.Matches(output);
            MatchCollection matchesWarnings = regexWarning.Matches(output);
            // Normal path for disposing the timer; TestCode's catch covers the exception path.
            timer.Dispose();
            isCompiling = false;


            // No errors and no warnings gives success in green; warnings only still counts as
            // success, shown in blue; any error is a failure, shown in red.
            if (matchesErrors.Count == 0)
            {
                if (matchesWarnings.Count == 0)
                {
                    compilationResult = "Codigo compilado correctamente!";
                    textColor = "green";

                    isCompilationOk = true;
                    
                }
                else
                {
                    isCompilationOk = true;
                    // Identical messages are collapsed before being joined one per line.
                    List<string> distinctWarnings = matchesWarnings.Cast<Match>().Select(m => m.Groups[0].Value).Distinct().ToList();
                    compilationResult = "Código compilado con warnings: " + Environment.NewLine + " " + string.Join("\r\n", distinctWarnings);
                    textColor = "blue";
                }
                // Set only when there are no errors, so a failed build runs again on the next
                // accept.
                isAlreadyCompiled = true;
            } 
            else
            {
                List<string> distinctErrors = matchesErrors.Cast<Match>().Select(m => m.Groups[0].Value).Distinct().ToList();
                compilationResult = "Código con errores: " + Environment.NewLine + " " + string.Join("\r\n", distinctErrors);
                textColor = "red";
                isCompilationOk = false;

            }
            
            // This runs on a pool thread, so the final render is dispatched through InvokeAsync.
            InvokeAsync(StateHasChanged);
        }
    }
}
