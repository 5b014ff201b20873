/*
 * Blazor modal component that lets the user pick a referenced DLL, a top-level public type inside
 * it, one of that type's methods, a constructor when the method is not static, the argument values
 * and a workflow variable for the result, and then writes all of it back into the modal's
 * parameter collection. OnInitialized rebuilds the previous choices from Parent.InputValue in a
 * fixed order: assembly, classes, class, methods, method, method arguments, constructors,
 * constructor, constructor arguments, result variable. Each selection handler cascades downward: a
 * new DLL reloads classes, a new class reloads methods and clears method and constructor choices,
 * and a new method reloads constructors and resizes its argument list. The assembly lives in a
 * custom AssemblyLoadContext held in _alc, which LoadDll replaces and Dispose unloads. The markup
 * is written by hand in BuildRenderTree and its two helpers.
 */
using IDELibrary.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using System.Reflection;
using System.IO;
using IDELibrary.Services;
using CompoundDataModels.Parameters;
using IDELibrary.Core;
using IDELibrary.DllManagementData;
using IDELibrary.Shared.InputComponents;
using DataModels;
using Func = System.Func<System.Threading.Tasks.Task>;
using System.Linq;
using Translator;
using BasicPackageCommonData;
using System.Reflection.Metadata;
using CompoundDataModels.Variables;
using System.Runtime.Loader;
using GlobalVariables;

#nullable disable

namespace DllEventsIde
{
    /// <summary>
    /// State is kept as pairs of a selected string and the reflection object resolved from it
    /// (SelectedClass/CurrentClass, SelectedMethod/CurrentMethod,
    /// SelectedConstructor/CurrentConstructor); the strings are what SaveChanges stores, the
    /// objects are what the lookups and parameter tables read.
    /// </summary>
    public class DllIdeAssistant : ComponentBase, IDisposable
    {
        /// <summary>
        /// Resource name passed to Localization.Translate for the assistant's own labels; the
        /// Accept and Cancel button labels are translated without it.
        /// </summary>
        private const string TranslatorResource = "BasicPackageTranslator";

        /// <summary>
        /// Raw CSS emitted as markup at sequence 0 of every render, so the class names used by
        /// BuildRenderTree and BuildParameterTable resolve without any other stylesheet.
        /// </summary>
        private const string AssistantStyle = """
            <style>
                .brk-dll-assistant-container {
                    align-content: center;
                    font-family: var(--main-font-family, Lato);
                    font-size: var(--main-font-size, min(max(2vh,4px),12px));
                    letter-spacing: 0;
                    background-color: inherit;
                    padding: 1.25rem;
                    width: 100%;
                    max-height: 100%;
                    overflow: auto;
                }

                .brk-dll-assistant-flex-columns {
                    display: flex;
                    align-items: flex-start;
                    height: auto !important;
                    min-height: unset !important;
                }

                    .brk-dll-assistant-flex-columns input {
                        padding-left: 0.25rem;
                    }

                .brk-dll-assistant-flex-column-error {
                    color: red;
                    padding-top: 0.5rem;
                }

                .brk-dll-assistant-flex-column {
                    flex: 1;
                    flex-basis: 50%;
                    height: auto !important;
                }

                .brk-dll-assistant-flex-path-columns {
                    display: flex;
                }

                .brk-dll-assistant-flex-path {
                    flex: 1;
                    flex-basis: 93%;
                    border: 1px solid var(--secondary-button-border-color, #AAB4C1);
                    height: 1.3rem;
                }

                .brk-dll-assistant-flex-path-button {
                    flex: 1;
                    flex-basis: 7%;
                    height: 1.3rem;
                    border: 1px solid var(--secondary-button-border-color, #AAB4C1);
                }

                .brk-dll-assistant-change-pointer {
                    cursor: pointer;
                }

                .brk-dll-assistant-margin {
                    margin-bottom: 1rem;
                }

                .brk-table {
                    background: var(--secondary-bg-color,#F8F8F8) 0% 0% no-repeat padding-box;
                    height: 7.375rem;
                    overflow-y: scroll;
                    border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    border-top: 0;
                }

                .brk-dll-assistant-table-header {
                    padding-left: 0.25rem;
                    justify-content: center;
                    text-align: center;
                    margin: 0;
                    font-weight: bold;
                    margin-top: 0.9375rem;
                    border: 0;
                    border-right: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                }

                .brk-dll-assistant-table-column {
                    background: var(--secondary-bg-color-active, #d5d5d5) 0% 0% no-repeat padding-box;
                    border-top: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    border-bottom: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    text-align: left;
                    width: 33%;
                    padding: 0.125rem;
                    padding-left: 0.25rem;
                }

                .brk-dll-assistant-table-column-right {
                    background: var(--secondary-bg-color,#F8F8F8) 0% 0% no-repeat padding-box;
                    border-top: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    border-bottom: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    text-align: right;
                    width: 33%;
                    padding-left: 0.25rem;
                }

                .brk-dll-assistant-table-column-left {
                    background: var(--secondary-bg-color,#F8F8F8) 0% 0% no-repeat padding-box;
                    border-top: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    border-bottom: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    text-align: left;
                    width: 33%;
                    padding-left: 0.25rem;
                }

                .brk-dll-assistant-textbox-style {
                    border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    opacity: 1;
                    width: 100%;
                    height: 1.3rem;
                    margin-bottom: 0.0625rem;
                }

                .brk-dll-assistant-textbox-style-table {
                    border-left: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    border-right: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
                    opacity: 1;
                    width: 100%;
                    height: 1.2rem;
                    margin-bottom: 0;
                }

                .brk-size-dll-assistant {
                    width: 100%;
                    margin: 0;
                    background: var(--secondary-bg-color,#F8F8F8) 0% 0% no-repeat padding-box;
                }

                .brk-dll-assistant-align-right {
                    text-align: right;
                }

                .brk-button-light-gradient {
                    background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
                    border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
                    opacity: 1;
                    padding: 0.3rem;
                    margin: 0.125rem;
                }

                    .brk-button-light-gradient:hover {
                        background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
                        border: 0.0625rem solid var(--secondary-button-border-color-active, #8996a8);
                    }

                .brk-button-dark-gradient {
                    background: transparent linear-gradient(180deg, var(--main-button-bg-color-start, #324A5E) 0%, var(--main-button-bg-color-end, #507492) 0%, var(--main-button-bg-color-start, #324A5E) 100%) 0% 0% no-repeat padding-box;
                    border: 0.0625rem solid var(--main-button-border-color, #405D74);
                    opacity: 1;
                    color: var(--main-text-color,#FAFAFA);
                    padding: 0.3rem;
                    margin: 0.125rem;
                }

                    .brk-button-dark-gradient:hover {
                        background: var(--main-button-bg-color-active,#405D74) 0% 0% no-repeat padding-box;
                        border: 0.0625rem solid var(--main-button-border-color-active, #50718B);
                    }
            </style>
            """;

        /// <summary>
        /// Enclosing modal; its InputValue is cast to ParameterTemplateCollection and serves both
        /// as the source of the stored values in OnInitialized and as the target written by
        /// SaveChanges and ResetSelectedData.
        /// </summary>
        [CascadingParameter]
        public GenericModal Parent { get; set; }

        /// <summary>
        /// Supplies the DLL reference list, the selected workflow and activity, and the variable
        /// list used for the dropdowns and for SaveChanges.
        /// </summary>
        [Inject]
        public DataIdeService DataIde { get; set; }

        /// <summary>
        /// Null means no DLL is chosen; SaveChanges then writes null to DllReferenceId and PathDll.
        /// </summary>
        public DllReferenceData SelectedDllReference { get; set; }
        /// <summary>
        /// Absolute path built from Globals.Config.DllsPath, the reference id as a folder and
        /// MainDll.Path; SaveChanges stores the same path without the DllsPath prefix.
        /// </summary>
        public string Pathdll { get; set; }

        public string VariableResult { get; set; }

        /// <summary>
        /// Full names of the listed types, prefixed by an empty entry that renders as a blank
        /// option once LoadClasses has run.
        /// </summary>
        public List<string> Classes { get; set; } = new List<string>();

        /// <summary>
        /// Shown in the error column of the form; set from load and reflection exception messages
        /// or when the stored reference no longer exists.
        /// </summary>
        public string ErrorMessage { get; set; }

        public string SelectedClass { get; set; }

        /// <summary>
        /// Resolved from SelectedClass by LoadMethods; FindMethod and both constructor lookups read
        /// it.
        /// </summary>
        public Type CurrentClass { get; set; }

        /// <summary>
        /// Holds ConstructorInfo.ToString() signatures; the same string is the option value and the
        /// key SelectConstructor matches on, so a stored Constructor value must equal it exactly.
        /// </summary>
        public List<string> Constructors { get; set; } = new List<string>();

        public string SelectedConstructor { get; set; }

        public ConstructorInfo CurrentConstructor { get; set; }

        public List<string> Methods { get; set; } = new List<string>();

        public string SelectedMethod { get; set; }

        public MethodInfo CurrentMethod { get; set; }

        /// <summary>
        /// One slot per method parameter, indexed by ParameterInfo.Position; slots stay null until
        /// the parameter entry reports a value.
        /// </summary>
        public List<string> MethodParameters { get; set; } = new();

        public List<string> ConstructorParameters { get; set; } = new();

        private Assembly _assemblyDll { get; set; }

        /// <summary>
        /// Load context that owns _assemblyDll; LoadDll unloads the previous one before creating a
        /// new one, so at most one is held at a time.
        /// </summary>
        private AssemblyLoadContext _alc { get; set; }

        #region Life Cicle

        /// <summary>
        /// Restores the saved configuration; each Initialize call first builds a blank list sized
        /// to the resolved member's parameter count, and the stored list read right after replaces
        /// it, so the order of these pairs must stay as it is.
        /// </summary>
        protected override void OnInitialized()
        {
            // A null id means the activity has not been configured yet, so only the modal buttons
            // are set up.
            var dllReferenceId = (Guid?)((ParameterTemplateCollection)Parent.InputValue)["DllReferenceId"].ParameterData;

            if (dllReferenceId is not null)
            {
                // A null result means the stored reference is no longer in the list, which is
                // reported through ErrorMessage.
                SelectedDllReference = DataIde.DataManagementInstance.DllReferences.FirstOrDefault(dll => dll.Id.Equals(dllReferenceId));

                if (SelectedDllReference is not null)
                {
                    Pathdll = Path.Combine(Globals.Config.DllsPath, SelectedDllReference.Id.ToString(), SelectedDllReference.MainDll.Path);

                    // When the file is missing nothing is loaded, _assemblyDll stays null and the
                    // restore block below is skipped without an error message.
                    if (!string.IsNullOrEmpty(Pathdll) && System.IO.File.Exists(Pathdll))
                    {
                        LoadDll();
                    }

                    if (_assemblyDll is not null)
                    {
                        LoadClasses();
                        // Assigned directly instead of through OnSelectClass, which would clear
                        // the stored method and constructor before they are restored.
                        SelectedClass = (string)((ParameterTemplateCollection)Parent.InputValue)["TypeClass"].ParameterData;
                        LoadMethods();
                        SelectMethod((string)((ParameterTemplateCollection)Parent.InputValue)["Method"].ParameterData);
                        InitializeMethodParameters();
                        // ToList copies the stored list, so edits made in the dialog reach the
                        // parameter only when SaveChanges writes them back.
                        MethodParameters = ((List<string>)(object)((ParameterTemplateCollection)Parent.InputValue)["ParametersMethod"].ParameterData).ToList();
                        LoadConstructors();
                        SelectConstructor((string)((ParameterTemplateCollection)Parent.InputValue)["Constructor"].ParameterData);
                        InitializeConstructorParameters();
                        ConstructorParameters = ((List<string>)(object)((ParameterTemplateCollection)Parent.InputValue)["ParametersConstructor"].ParameterData).ToList();
                        VariableResult = (string)((ParameterTemplateCollection)Parent.InputValue)["VariableResult"].ParameterData;
                    }
                }
                else
                {
                    ErrorMessage = "The dll used in this activity has been deleted.";
                }
            }

            // Accept runs SaveChanges and Cancel runs CancelChanges.
            Parent.SetButtons(new List<ButtonParams> {
                new ButtonParams(Localization.Translate("Accept"), SaveChanges),
                new ButtonParams(Localization.Translate("Cancel"), CancelChanges, null, null, true)
            });

            base.OnInitialized();
        }

        /// <summary>
        /// Closes with an Ok result carrying the input collection as it was; the choices made in
        /// the dialog are only written by SaveChanges, so they are discarded here.
        /// </summary>
        public async Task CancelChanges()
        {
            Parent.CloseAsync(ModalResult.Ok((object)Parent.InputValue));
        }

        /// <summary>
        /// Moves the usage registration from the previously stored DLL reference to the selected
        /// one, then writes every selection into the collection before closing.
        /// </summary>
        public async Task SaveChanges()
        {
            ParameterTemplateCollection parameters = ((ParameterTemplateCollection)Parent.InputValue);

            // The workflow's variables are passed to the UpdateValue overloads used for the
            // argument lists and the result variable below.
            List<VariableIde> variables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesIdeFromWorkflow(DataIde.DataManagementInstance.Variables);

            // Check if we have a "old" DLL reference in the parameter and trying to remove the same activity associated
            Guid? oldId = (Guid?)parameters["DllReferenceId"].ParameterData;

            // The old registration is removed before the new one is added, so when the user keeps
            // the same DLL, e.g. old id equals new id, it ends up registered once again rather
            // than removed.
            if (oldId != null)
            {
                var oldDll = DataIde.DataManagementInstance.DllReferences.FirstOrDefault(dll => dll.Id == oldId);
                oldDll?.RemoveReference(DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            }

            // With no DLL selected, nothing is registered.
            SelectedDllReference?.AddReference(DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            if (SelectedDllReference is not null)
            {
                parameters["DllReferenceId"].UpdateValue(SelectedDllReference.Id);
                // Stored as "<reference id>/<MainDll.Path>" relative to DllsPath; OnInitialized
                // rebuilds the absolute path from the reference itself, not from this value.
                parameters["PathDll"].UpdateValue(Path.Combine(SelectedDllReference.Id.ToString(), SelectedDllReference.MainDll.Path));
            }
            else
            {
                parameters["DllReferenceId"].UpdateValue(null);
                parameters["PathDll"].UpdateValue(null);
            }

            // Empty strings are stored as they are when the blank option was picked.
            parameters["TypeClass"].UpdateValue(SelectedClass);
            parameters["Method"].UpdateValue(SelectedMethod);
            parameters["Constructor"].UpdateValue(SelectedConstructor);

            parameters["ParametersMethod"].UpdateValue(MethodParameters, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["ParametersConstructor"].UpdateValue(ConstructorParameters, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["VariableResult"].UpdateValue(VariableResult, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            await Parent.CloseAsync(ModalResult.Ok((object)Parent.InputValue));
        }
        #endregion

        #region-- Dll--
        /// <summary>
        /// Creates a fresh load context for Pathdll and loads the main assembly from it; on failure
        /// _assemblyDll is null and the exception message is shown, while _alc keeps whatever
        /// context was created before the throw.
        /// </summary>
        private void LoadDll()
        {
            try
            {
                _alc?.Unload();
                _alc = null;
                _alc = new DllCustomLoadContext(Pathdll);

                _assemblyDll = _alc.LoadFromAssemblyPath(Pathdll);

                // Clear the error only if we are able to load the dll successfully
                if (Pathdll is not null)
                {
                    ErrorMessage = null;
                }

                // Queues a re-render through the renderer's dispatcher without awaiting it.
                InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                _assemblyDll = null;
                ErrorMessage = ex.Message;
                return;
            }
        }

        /// <summary>
        /// The option value is the reference id as a string; the blank option yields an empty
        /// string, which only clears SelectedDllReference and leaves the loaded lists and context
        /// as they are.
        /// </summary>
        private void OnSelectDllReference(ChangeEventArgs args)
        {
            var dllReferenceId = (string)args.Value;

            if (!string.IsNullOrEmpty(dllReferenceId))
            {
                // First throws if no reference matches, but the values come from options rendered
                // from this same list.
                SelectedDllReference = DataIde.DataManagementInstance.DllReferences.First(dll => dll.Id.ToString() == dllReferenceId);
                Pathdll = Path.Combine(Globals.Config.DllsPath, SelectedDllReference.Id.ToString(), SelectedDllReference.MainDll.Path);

                // Load the Dll for the new selection
                LoadDll();

                // Re-load all the data associated to this Dll
                Classes.Clear();
                // Method and constructor lists are emptied because their contents belong to the
                // previous assembly; LoadClasses below refills only the class list.
                Methods.Clear();
                Constructors.Clear();

                // Empty selections mark no option as selected and hide both parameter tables in
                // the render.
                SelectedClass = string.Empty;
                SelectedMethod = string.Empty;
                SelectedConstructor = string.Empty;

                LoadClasses();
            }
            else
            {
                SelectedDllReference = null;
            }

            StateHasChanged();
        }

        #endregion

        #region-- Class --

        /// <summary>
        /// Both guards return without touching Classes, so a failed load leaves the previous list
        /// in place.
        /// </summary>
        private void LoadClasses()
        {
            if (_alc == null)
            {
                return;
            }

            if (_assemblyDll == null)
            {
                return;
            }

            // The list is replaced first, so if GetTypes throws, only the blank entry remains.
            Classes = new List<string> { "" };
            try
            {
                // HasFlag(Public) tests bit 1 of the visibility mask: a top-level public type (1)
                // passes, a nested public type (2) fails, and nested private or internal types (3,
                // 5, 7) pass the bit test but fail IsVisible, leaving only top-level public types;
                // GetTypes can throw ReflectionTypeLoadException when dependencies cannot be
                // resolved.
                Classes.AddRange(_assemblyDll.GetTypes().Where(t => t.Attributes.HasFlag(TypeAttributes.Public) && t.IsVisible).Select(x => x.FullName).ToList());
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }

        }

        /// <summary>
        /// Resets everything below the class; SelectMethod with an empty name sets CurrentMethod to
        /// null, which makes LoadConstructors empty the constructor list and hides that section.
        /// </summary>
        private void OnSelectClass(ChangeEventArgs args)
        {
            SelectedClass = (string)args.Value;
            LoadMethods();
            SelectMethod(string.Empty);
            MethodParameters.Clear();
            SelectConstructor(string.Empty);
            ConstructorParameters.Clear();
        }

        #endregion

        #region-- Methods --

        /// <summary>
        /// DeclaredOnly drops inherited members while public, non-public, instance and static
        /// methods are all kept; only names are listed, so overloads such as Add(int) and
        /// Add(string) show up as two "Add" entries that FindMethod resolves to the same first
        /// match.
        /// </summary>
        private void LoadMethods()
        {
            if (string.IsNullOrEmpty(SelectedClass)) return;

            // When the file has gone, the method list and CurrentClass keep their previous values.
            if (!System.IO.File.Exists(Pathdll)) return;

            CurrentClass = _assemblyDll.GetType(SelectedClass);

            Methods = new List<string> { "" };
            Methods.AddRange(CurrentClass.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                         .Select(x => x.Name)
                                         .ToList());

            StateHasChanged();
        }

        private void OnSelectMethod(ChangeEventArgs args)
        {
            SelectMethod((string)args.Value);
        }


        /// <summary>
        /// CurrentMethod is resolved before LoadConstructors because constructors are listed only
        /// for an instance method.
        /// </summary>
        private void SelectMethod(string method)
        {
            SelectedMethod = method;

            if (!string.IsNullOrEmpty(SelectedMethod))
            {
                CurrentMethod = FindMethod(SelectedMethod);
            }
            else
            {
                CurrentMethod = null;
            }
            LoadConstructors();

            InitializeMethodParameters();
        }

        /// <summary>
        /// Matches by name only and depends on CurrentClass having been set by LoadMethods.
        /// </summary>
        private MethodInfo FindMethod(string name)
        {
            return CurrentClass.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                               .FirstOrDefault(m => m.Name == name);
        }

        /// <summary>
        /// Builds one null slot per parameter; e.g. a method (int a, string b) gives [null, null],
        /// and the parameter entries write into slots 0 and 1.
        /// </summary>
        private void InitializeMethodParameters()
        {
            MethodParameters = new List<string>();

            if (string.IsNullOrEmpty(SelectedMethod)) return;

            CurrentMethod = FindMethod(SelectedMethod);

            if (CurrentMethod != null)
            {
                MethodParameters = new string[CurrentMethod.GetParameters().Count()].ToList();
            }

            StateHasChanged();
        }

        #endregion

        #region-- Constructors --

        /// <summary>
        /// Public constructors are listed only for a non-static method; for a static method or
        /// none, the list stays empty and the render hides the constructor section.
        /// </summary>
        private void LoadConstructors()
        {
            Constructors = new List<string>();

            if (CurrentMethod is not null && !CurrentMethod.IsStatic)
            {
                Constructors = new List<string>() { "" };
                Constructors.AddRange(CurrentClass.GetConstructors().Select(x => x.ToString()).ToList());
            }

            StateHasChanged();
        }

        private void OnSelectConstructor(ChangeEventArgs args)
        {
            SelectConstructor((string)args.Value);
        }

        /// <summary>
        /// Looks the constructor up by its ToString signature, e.g. "Void .ctor(Int32)", returning
        /// null when nothing matches.
        /// </summary>
        private void SelectConstructor(string constructor)
        {
            SelectedConstructor = constructor;

            CurrentConstructor = string.IsNullOrEmpty(SelectedConstructor) ? null : CurrentClass.GetConstructors().Where(x => x.ToString().Equals(SelectedConstructor)).FirstOrDefault();

            InitializeConstructorParameters();
        }

        /// <summary>
        /// Gives one null slot per constructor parameter, or an empty list when no constructor is
        /// chosen or none matches.
        /// </summary>
        private void InitializeConstructorParameters()
        {
            ConstructorParameters = new List<string>();
            if (string.IsNullOrEmpty(SelectedConstructor)) return;

            ConstructorParameters = new List<string>();

            CurrentConstructor = CurrentClass.GetConstructors().Where(x => x.ToString().Equals(SelectedConstructor)).FirstOrDefault();

            if (CurrentConstructor != null)
            {
                ConstructorParameters = new string[CurrentConstructor.GetParameters().Count()].ToList();
            }

            StateHasChanged();
        }

        #endregion

        #region-- Parameters --
        /// <summary>
        /// Called back by DllIdeAssistantParameterEntry with the parameter's Position, which
        /// indexes the slot created by InitializeMethodParameters.
        /// </summary>
        private void ParameterValueChanged(string newValue, int itemPosition)
        {
            MethodParameters[itemPosition] = newValue;
        }

        private void ConstructorParameterValueChanged(string newValue, int itemPosition)
        {
            ConstructorParameters[itemPosition] = newValue;
        }

        /// <summary>
        /// The dropdown reports the chosen variable name as an object, which is cast to string.
        /// </summary>
        private void VariableResultValueChanged(object newValue)
        {
            VariableResult = (string)newValue;
        }

        #endregion

        #region-- Clean data --
        /// <summary>
        /// Clears the stored selections in the input collection directly; resetAll also clears
        /// PathDll and VariableResult, while DllReferenceId is not touched in either case.
        /// </summary>
        private void ResetSelectedData(bool resetAll = false)
        {
            ((ParameterTemplateCollection)Parent.InputValue)["TypeClass"].UpdateValue(null);
            ((ParameterTemplateCollection)Parent.InputValue)["Method"].UpdateValue(null);
            ((ParameterTemplateCollection)Parent.InputValue)["Constructor"].UpdateValue(null);
            ((ParameterTemplateCollection)Parent.InputValue)["ParametersMethod"].UpdateValue(new List<string>());
            ((ParameterTemplateCollection)Parent.InputValue)["ParametersConstructor"].UpdateValue(new List<string>());
            if (resetAll)
            {
                ((ParameterTemplateCollection)Parent.InputValue)["PathDll"].UpdateValue(null);
                ((ParameterTemplateCollection)Parent.InputValue)["VariableResult"].UpdateValue(null);
            }
        }

        #endregion

        #region-- Render --

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can diff by position; loops reuse
        /// the same numbers on each pass, and the helpers run inside OpenRegion so their own
        /// numbering from 0 cannot collide with these.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, AssistantStyle);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "brk-dll-assistant-container");

            builder.OpenElement(5, "div");

            // Dll selection
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "brk-dll-assistant-margin");
            builder.OpenElement(8, "label");
            builder.AddAttribute(9, "class", "brk-dll-assistant-change-pointer");
            builder.OpenElement(10, "strong");
            builder.AddContent(11, Localization.Translate("DLL_DllPath", TranslatorResource));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(12, "select");
            builder.AddAttribute(13, "class", "brk-dll-assistant-textbox-style");
            // An EventCallback created with this as receiver re-renders the component after the
            // handler returns.
            builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectDllReference));
            builder.OpenElement(15, "option");
            // Blank option with an empty value, which OnSelectDllReference treats as clearing the
            // selection.
            builder.AddAttribute(16, "value");
            builder.CloseElement();
            // References flagged IsInternal are never offered in the list.
            foreach (var dllReference in DataIde.DataManagementInstance.DllReferences.Where(dll => !dll.IsInternal))
            {
                builder.OpenElement(17, "option");
                builder.AddAttribute(18, "value", dllReference.Id);
                if (SelectedDllReference is not null && SelectedDllReference.Id == dllReference.Id)
                {
                    builder.AddAttribute(19, "selected");
                }
                builder.AddContent(20, dllReference.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Class selection
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "brk-dll-assistant-margin");
            builder.OpenElement(23, "div");
            builder.OpenElement(24, "label");
            builder.AddAttribute(25, "class", "brk-dll-assistant-change-pointer");
            builder.OpenElement(26, "strong");
            builder.AddContent(27, Localization.Translate("DLL_Classes", TranslatorResource));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(28, "select");
            builder.AddAttribute(29, "class", "brk-dll-assistant-textbox-style");
            builder.AddAttribute(30, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectClass));
            builder.OpenRegion(31);
            BuildOptions(builder, Classes, SelectedClass);
            builder.CloseRegion();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Method selection
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "brk-dll-assistant-margin");
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "brk-size-dll-assistant");
            builder.OpenElement(36, "label");
            builder.AddAttribute(37, "class", "brk-dll-assistant-change-pointer");
            builder.OpenElement(38, "strong");
            builder.AddContent(39, Localization.Translate("DLLMethods", TranslatorResource));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(40, "select");
            builder.AddAttribute(41, "class", "brk-dll-assistant-textbox-style");
            builder.AddAttribute(42, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectMethod));
            builder.OpenRegion(43);
            BuildOptions(builder, Methods, SelectedMethod);
            builder.CloseRegion();
            builder.CloseElement();
            builder.CloseElement();

            // The method's parameter table is drawn only once a method is chosen and CurrentMethod
            // has been resolved from it.
            if (!string.IsNullOrEmpty(SelectedMethod))
            {
                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "brk-dll-assistant-margin");
                builder.OpenRegion(46);
                BuildParameterTable(builder, CurrentMethod.GetParameters(), MethodParameters, ParameterValueChanged);
                builder.CloseRegion();
                builder.CloseElement();
            }

            // Constructor selection
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "brk-dll-assistant-margin");
            // Constructors is non-empty only after an instance method is chosen, so this section
            // appears just in that case.
            if (Constructors.Count > 0)
            {
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "brk-size-dll-assistant");
                builder.OpenElement(51, "label");
                builder.AddAttribute(52, "class", "brk-dll-assistant-change-pointer");
                builder.OpenElement(53, "strong");
                builder.AddContent(54, Localization.Translate("DLLConstructors", TranslatorResource));
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(55, "select");
                builder.AddAttribute(56, "class", "brk-dll-assistant-textbox-style");
                builder.AddAttribute(57, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectConstructor));
                builder.OpenRegion(58);
                BuildOptions(builder, Constructors, SelectedConstructor);
                builder.CloseRegion();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Constructor argument table, drawn from CurrentConstructor's parameters and the
            // ConstructorParameters slots.
            if (!string.IsNullOrEmpty(SelectedConstructor))
            {
                builder.OpenRegion(59);
                BuildParameterTable(builder, CurrentConstructor.GetParameters(), ConstructorParameters, ConstructorParameterValueChanged);
                builder.CloseRegion();
            }
            builder.CloseElement();

            builder.CloseElement();

            // Result variable
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "brk-dll-assistant-flex-columns");
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "brk-dll-assistant-flex-column");
            builder.OpenElement(64, "label");
            builder.OpenElement(65, "strong");
            builder.AddContent(66, Localization.Translate("DLL_VariableResult", TranslatorResource));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenComponent<DropDownInputComponent>(67);
            builder.AddComponentParameter(68, "ValueChanged", new Action<object>(VariableResultValueChanged));
            builder.AddComponentParameter(69, "InputValue", VariableResult);
            builder.AddComponentParameter(70, "Enabled", true);
            // Variable names are read from the selected workflow on every render, so the dropdown
            // reflects the current variables.
            builder.AddComponentParameter(71, "Dropdown", new DropDownItem(GetWorkflowVariables().Select(v => v.Name).ToList(), false, false));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Error message
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "brk-dll-assistant-flex-column");
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "brk-dll-assistant-flex-column-error");
            builder.OpenElement(76, "label");
            builder.OpenElement(77, "strong");
            builder.AddContent(78, ErrorMessage);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The blank entry renders with an empty value and can never be marked selected, because an
        /// empty selectedItem skips the check.
        /// </summary>
        private static void BuildOptions(RenderTreeBuilder builder, IEnumerable<string> items, string selectedItem)
        {
            foreach (var item in items)
            {
                builder.OpenElement(0, "option");
                builder.AddAttribute(1, "value", item);
                if (!string.IsNullOrEmpty(selectedItem) && selectedItem == item)
                {
                    builder.AddAttribute(2, "selected");
                }
                builder.AddContent(3, item);
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Header row, then one DllIdeAssistantParameterEntry per parameter; values must hold an
        /// entry for each parameter position or the indexer below throws.
        /// </summary>
        private void BuildParameterTable(RenderTreeBuilder builder, ParameterInfo[] parameters, List<string> values, Action<string, int> updateParameter)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "brk-table");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "brk-size-dll-assistant");

            builder.OpenElement(4, "tr");
            builder.AddAttribute(5, "class", "brk-dll-assistant-table-header");
            foreach (var header in new[] { "DLL_Parameter", "DLL_DataType", "DLL_Value" })
            {
                builder.OpenElement(6, "th");
                builder.AddAttribute(7, "class", "brk-dll-assistant-table-column");
                builder.AddContent(8, Localization.Translate(header, TranslatorResource));
                builder.CloseElement();
            }
            builder.CloseElement();

            foreach (var parameter in parameters)
            {
                builder.OpenComponent<DllIdeAssistantParameterEntry>(9);
                builder.AddComponentParameter(10, "Name", parameter.Name);
                builder.AddComponentParameter(11, "ParameterType", parameter.ParameterType);
                builder.AddComponentParameter(12, "ItemPosition", parameter.Position);
                // Position is zero-based and matches the slot index used by the value-changed
                // callbacks.
                builder.AddComponentParameter(13, "Value", values[parameter.Position]);
                builder.AddComponentParameter(14, "Variables", GetWorkflowVariables());
                builder.AddComponentParameter(15, "UpdateParameter", updateParameter);
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Casts the workflow's variable list for the dropdown and the parameter entries.
        /// </summary>
        private IEnumerable<Variable> GetWorkflowVariables()
        {
            return (IEnumerable<Variable>)DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables);
        }

        #endregion

        /// <summary>
        /// Drops every reflection object taken from the assembly first, since any live Type or
        /// MethodInfo keeps the load context from being collected.
        /// </summary>
        public void Dispose()
        {
            //Release any dll previously selected
            CurrentClass = null;
            CurrentConstructor = null;
            CurrentMethod = null;
            Classes?.Clear();
            Constructors?.Clear();
            Methods?.Clear();
            _assemblyDll = null;

            // 1. Release the Dll
            if (_alc != null)
            {
                // A weak reference lets the loop below see when the context has actually been
                // collected without itself keeping it alive.
                var wref = new WeakReference(_alc);
                // Unload only starts unloading; the context is freed once nothing references it
                // any more.
                _alc.Unload();

                // This will handle the code, and freed the Dll
                for (int i = 0; wref.IsAlive && (i < 10); i++)
                {
                    // Each round runs two collections around the finalizer wait and stops as soon
                    // as the context is gone, so at most 10 rounds and 20 collections run.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
            }
        }   
    }
}
