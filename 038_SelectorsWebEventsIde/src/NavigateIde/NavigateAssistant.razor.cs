/*
 * Code-behind for a modal dialog that edits the parameters of a browser navigation activity, with
 * actions such as NavigateTo, SwitchToTab, CloseAlert and Screenshot. On startup it reads the
 * ParameterTemplateCollection held in Parent.InputValue, picks a browser name, and loads the
 * stored values for the stored action into fields. The change handlers update those fields.
 * Button_Save writes the fields for the chosen action back into the same collection and closes the
 * modal with it, while Button_Cancel closes it with no collection.
 */
using System.Windows.Forms;
using CompoundDataModels.Exceptions;
using CompoundDataModels.Parameters;
using CompoundDataModels.Variables;
using DataModels;
using EventAuxiliaries.Exceptions;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.Components;
using IDELibrary.Shared.DataModels;
using IDELibrary.Shared.Modal;
using IDELibrary.Shared.Modal.Service;
using IDELibrary.Shared.Modal.ModalTemplates;
using Microsoft.AspNetCore.Components;
using Translator;

namespace SelectorsWebEventsIde.NavigateIde
{
    public partial class NavigateAssistant
    {
        /// <summary>
        /// Chosen action name; Button_Save uses it to pick which fields to write back.
        /// </summary>
        private string actionselected;
        private string url;
        private string timeOut;
        private string tabIndex;

        private string captureTitle = "Navigate Actions";
        /// <summary>
        /// These names must match the case labels in ActionSelected and Button_Save; any other name
        /// is saved only as the Action value.
        /// </summary>
        public List<string> ActionsWeb { get; set; } = new List<string> {"NavigateTo", "SwitchToTab"
            , "CloseTab", "CloseWindow", "Refresh", "ScrollToBottom", "ScrollToTop", "CloseAlert", "Screenshot", "Maximize"};
        List<Variable> BrowserVariables = new List<Variable>();
        string BrowserError = "A Browser variable must be configured with the Activity 'OpenBrowser'";
        /// <summary>
        /// Stays null until it is taken from the Browser parameter or from the first browserdata
        /// variable.
        /// </summary>
        string? browserName = null;

        //CLOSE ALERT VARIABLES
        private bool acceptAlertValue = true;

        /// <summary>
        /// HandleSelectedOption maps "Accept" to true and any other option to false.
        /// </summary>
        private List<string> acceptCancel { get; set; } = new List<string> { "Accept", "Cancel" };

        //SCREENSHOT
        private string stringValue = "";
        /// <summary>
        /// ActionSelected replaces this default for Screenshot, possibly with null, and the folder
        /// dialog also replaces it.
        /// </summary>
        private string directory = @"C:\Users\";
        private string? fileName = null;
        [CascadingParameter] public GenericModal? Parent { get; set; }
        [Inject] public DataIdeService DataIde { get; set; }

        /// <summary>
        /// Parent must already be cascaded, and InputValue must be a ParameterTemplateCollection or
        /// the cast throws InvalidCastException; the browser name is read before
        /// CheckBrowserVariables so an existing choice wins over the first variable.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            // The as-cast yields null for non-string data, so only a non-empty string is taken as
            // the browser name.
            if (!string.IsNullOrEmpty(parameters["Browser"].ParameterData as string))
            {
                browserName = parameters["Browser"].ParameterData.ToString();
            }

            CheckBrowserVariables();

            // Default kept when the stored Action value is empty.
            actionselected = "NavigateTo";
            ActionSelected(parameters);

            Parent.SetButtons(new List<ButtonParams>
            {
                new ButtonParams(
                    Translator.Localization.Translate("Accept"),
                    Button_Save,
                    isVisible: true),
                new ButtonParams(
                    Translator.Localization.Translate("Cancel"),
                    Button_Cancel,
                    isVisible: true),
            });
        }

        /// <summary>
        /// Gathers variables whose type name equals "browserdata" ignoring case; returns false only
        /// when there is none and no browser name is set, e.g. no such variables but Browser set to
        /// "b1" returns true.
        /// </summary>
        public bool CheckBrowserVariables()
        {
            var result = Parent.Variables.Any(v => v.Variable.ExpandedType.Name.Equals("browserdata", StringComparison.OrdinalIgnoreCase));
            if (result)
            {
                BrowserVariables = Parent.Variables.Where(v => v.Variable.ExpandedType.Name.Equals("browserdata", StringComparison.OrdinalIgnoreCase))
                .Select(v => v.Variable).ToList();

                // Index 0 exists here because Any returned true.
                if (string.IsNullOrEmpty(browserName))
                    browserName = BrowserVariables[0].Name;
            }

            if (!result && string.IsNullOrEmpty(browserName))
                return false;
            else return true;
        }

        public void ActionSelected(ParameterTemplateCollection parameters)
        {
            // An action name with no case below is still stored in actionselected but loads no
            // fields.
            if (!string.IsNullOrEmpty(parameters["Action"].ParameterData.ToString()))
            {
                actionselected = parameters["Action"].ParameterData.ToString();
                switch (actionselected)
                {
                    case "NavigateTo":
                        url = (string?)parameters["Url"].ParameterData;
                        break;
                    case "CloseAlert":
                        // AcceptAlert must hold a boxed bool; the unboxing cast throws on any
                        // other value, including null.
                        acceptAlertValue = (bool)parameters["AcceptAlert"].ParameterData;
                        timeOut = (string?)parameters["TimeOut"].ParameterData;
                        // stringValue backs the timeout input, so a null timeout is shown as an
                        // empty string.
                        stringValue = timeOut ?? "";
                        break;
                    case "SwitchToTab":
                        tabIndex = (string?)parameters["IndexTab"].ParameterData;
                        break;
                    case "CloseTab":
                        
                        break;
                    case "CloseWindow":
                        
                        break;
                    case "Maximize":
                        
                        break;
                    case "Refresh":

                        break;
                    case "Screenshot":
                        directory = (string?)parameters["Path"].ParameterData;
                        fileName = (string?)parameters["FileName"].ParameterData;
                        break;
                    case "ScrollToBottom":
                        
                        break;
                    case "ScrollToTop":
                        
                        break;
                }
            }

        }

        /// <summary>
        /// ModalResult.Ok() carries no collection, so the caller gets no edited parameters.
        /// </summary>
        public async Task Button_Cancel()
        {
            Parent.CloseAsync(ModalResult.Ok());
        }

        /// <summary>
        /// Writes into the same collection instance taken from InputValue; NavigateTo and
        /// Screenshot also clear the fields of other actions, while the remaining cases set only
        /// Browser, plus IndexTab for SwitchToTab, and leave the other fields as they were.
        /// </summary>
        public async Task Button_Save()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            switch (actionselected)
            {
                case "NavigateTo":
                    parameters["Browser"].ParameterData = browserName;
                    parameters["Url"].ParameterData = url;
                    parameters["Action"].ParameterData = actionselected;
                    parameters["AcceptAlert"].ParameterData = false;
                    // TimeOut is written as the integer 0 here, but CloseAlert writes it as a
                    // string.
                    parameters["TimeOut"].ParameterData = 0;
                    parameters["Path"].ParameterData = null;
                    parameters["FileName"].ParameterData = null;
                    break;
                
                case "CloseAlert":
                    // An empty input saves "0"; an input of "15" saves "15".
                    timeOut = !string.IsNullOrEmpty(stringValue) ? stringValue : "0";
                    parameters["Browser"].ParameterData = browserName;
                    parameters["AcceptAlert"].ParameterData = acceptAlertValue;
                    parameters["TimeOut"].ParameterData = timeOut;
                    parameters["Url"].ParameterData = null;
                    parameters["Path"].ParameterData = null;
                    parameters["FileName"].ParameterData = null;
                    break;
                case "SwitchToTab":
					parameters["Browser"].ParameterData = browserName;
					// An empty tab index is saved as "0".
					tabIndex = !string.IsNullOrEmpty(tabIndex) ? tabIndex : "0";
					parameters["IndexTab"].ParameterData = tabIndex;
					break;
                case "CloseTab":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                case "CloseWindow":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                case "Maximize":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                case "Refresh":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                case "Screenshot":
                    parameters["Browser"].ParameterData = browserName;
                    parameters["Path"].ParameterData = directory;
                    parameters["FileName"].ParameterData = fileName;
                    parameters["Url"].ParameterData = null;
                    parameters["AcceptAlert"].ParameterData = false;
                    parameters["TimeOut"].ParameterData = 0;
                    break;
                case "ScrollToBottom":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                case "ScrollToTop":
                    parameters["Browser"].ParameterData = browserName;
                    break;
                
            }
            // Set after the switch so every action, including one with no case, records its name.
            parameters["Action"].ParameterData = actionselected;

            Parent.CloseAsync(ModalResult.Ok<ParameterTemplateCollection>(parameters));
        }
        

        /// <summary>
        /// Only the action name changes; field values loaded for the earlier action stay in memory
        /// and are saved if that action is picked again.
        /// </summary>
        void HandleSelectedAction(ChangeEventArgs e)
        {
            actionselected = e.Value.ToString();
        }
        void HandleSelectedOption(ChangeEventArgs e)
        {
            if (e.Value.ToString() == "Accept")
            {
                acceptAlertValue = true;
            }
            else
            {
                acceptAlertValue = false;
            }
        }

        /// <summary>
        /// A value that matches no browser variable leaves browserName unchanged; on a match the
        /// result is that same name string.
        /// </summary>
        void HandleSelectedVariable(ChangeEventArgs e)
        {
            //check if browserName is one in the BrowserVariables
            if (BrowserVariables.Any(x => x.Name == e.Value.ToString()))
            {
                for (var i = 0; i < BrowserVariables.Count; i++)
                {
                    if (BrowserVariables[i].Name == e.Value.ToString())
                    {
                        browserName = BrowserVariables[i].Name;
                    }
                }
            }
        }

        /// <summary>
        /// ShowDialog is posted to the current SynchronizationContext, so it runs after this method
        /// returns and the catch does not cover it; a null context makes Post throw, which is
        /// rethrown as the localized error; directory changes only on OK, and this method does not
        /// request a re-render.
        /// </summary>
        private void getFolderPath()
        {
            try
            {

                var dialog = new FolderBrowserDialog();
                dialog.InitialDirectory = @"C:\Users";

                SynchronizationContext.Current.Post(_ =>
                {

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        directory = dialog.SelectedPath;
                    }

                }, null);

            }
            catch
            {
                throw new Exception(Translator.Localization.Translate("Error when selecting folder"));
            }
        }

    }
}
