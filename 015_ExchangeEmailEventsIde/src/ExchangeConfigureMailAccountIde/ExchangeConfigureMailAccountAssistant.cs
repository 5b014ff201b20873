/*
 * Runs a modal form that edits the User, Password or SecurePassword, Domain, Url and VariableName
 * entries of the ParameterTemplateCollection the hosting GenericModal passes in as InputValue.
 * OnInitialized copies those entries into private fields. When VariableName is set, it takes the
 * values from that variable's ExchangeMailAccount value instead. BuildRenderTree draws an
 * account-variable dropdown with a plus button, followed by four text inputs that read from and
 * write to the same fields. Picking or creating an account variable reloads or clears the fields
 * and issues a new refresh Guid for the inputs. Accept writes the fields back into the collection
 * and closes the modal with it, while Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BasicPackageCommonData;
using CompoundDataModels.Parameters;
using CompoundDataModels.Variables;
using DataModels;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.InputComponents;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Translator;
using Extensions;

namespace ExchangeEmailEventsIde.ExchangeConfigureMailAccountIde
{
    public partial class ExchangeConfigureMailAccountAssistant : ComponentBase
    {
        #region Vars

        private bool isNewVariable = false;
        private string newVariableName;

        private string message = "Click on Test email account connection to check";
        /// <summary>
        /// Text for the animated checking indicator; StartCheckingMessage rewrites it every tick
        /// with one to three dots.
        /// </summary>
        private string checkingMessage = "Checking .";
        /// <summary>
        /// Created by StartCheckingMessage and disposed in buttonAccept; the null-conditional
        /// dispose there covers the case where it was never started.
        /// </summary>
        private System.Threading.Timer timer;
        private bool isChecking = false;
        private string messageClass;

        /// <summary>
        /// Set only in OnInitialized, when the SecurePassword entry has data. It decides which of
        /// Password and SecurePassword buttonAccept fills and which it nulls, so the two never both
        /// carry data after Accept.
        /// </summary>
        private bool isSecurePass = false;
        private string securePass;

        /// <summary>
        /// Filled once in OnInitialized from every IDE variable, not just the selected workflow's:
        /// Password-typed names here and ExchangeMailAccount-typed names in accVariables.
        /// </summary>
        private List<string> secPassVars = new List<string>();
        private List<string> accVariables = new List<string>();
        /// <summary>
        /// Passed as the Id of all four text inputs. It starts as Guid.Empty and is replaced in
        /// updateVariableName and AddVariable whenever the fields are reloaded or cleared from
        /// outside the inputs.
        /// </summary>
        private Guid refreshGuid = Guid.Empty;

        /// <summary>
        /// Modal that hosts this form; its InputValue is cast to ParameterTemplateCollection in
        /// every method that reads or writes parameters, and its SetButtons and CloseAsync drive
        /// the dialog buttons.
        /// </summary>
        [CascadingParameter]
        public GenericModal Parent { get; set; } = null!;

        [Inject]
        public DataIdeService DataIde { get; set; } = null!;
        private string user { get; set; }
        
        private string password { get; set; }
        
        private string domain { get; set; }
        
        private string url { get; set; }
        
        private string variableName {  get; set; }
        
        #endregion

        /// <summary>
        /// Style block emitted as raw markup at the start of every render; the brk-mail-* and
        /// brk-mailion-* class names used in BuildRenderTree are defined here.
        /// </summary>
        private const string MailStyles = @"<style>

    /*------- CONTENEDORES---------*/

    .brk-container-mail {
        font-family: var(--main-font-family, Lato);
        font-size: var(--main-font-size, min(max(2vh,4px),12px));
        letter-spacing: 0;
        max-height: 20rem;
        height: 20rem;
        min-height: 20rem;
        width: 30rem;
        min-width: 30rem;
        padding: 0.5rem;
        overflow-x: hidden;
    }

    /*------- BOTONES ---------*/

    .brk-align-right {
        text-align: right;
    }

    .brk-button-dark-gradient {
        background: transparent linear-gradient(180deg, var(--main-button-bg-color-start, #324A5E) 0%, var(--main-button-bg-color-end, #507492) 0%, var(--main-button-bg-color-start, #324A5E) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--main-button-border-color,#405d74);
        opacity: 1;
        color: var(--main-text-color,#FAFAFA);
        padding: 0.375rem;
        margin: 0.125rem;
        width: auto;
        margin-right: 0.625rem;
    }

        .brk-button-dark-gradient:hover {
            background: var(--main-button-bg-color-active,#405d74) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--main-button-border-color-active, #50718B);
        }

    .brk-button-dark-gradient-disabled {
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        padding: 0.375rem;
        margin: 0.125rem;
        margin-right: 0.625rem;
    }

    .brk-button-light-gradient {
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        padding: 0.375rem;
        margin: 0.125rem;
        width: auto;
    }

        .brk-button-light-gradient:hover {
            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996A8);
        }

    .brk-button-light-gradient-disabled {
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        padding: 0.375rem;
        margin: 0.125rem;
    }


    .message-container {
        margin-top: 2px;
        height: 20px;
        min-height: 20px;
        max-height: 20px;
    }

        .message-container p.error {
            color: red;
        }

        .message-container p.success {
            color: green;
        }

        .message-container p.checking {
            color: blue;
        }

    /*------- SEPARADORES ---------*/

    .whitespace {
        margin-top: 0.875rem;
        margin-bottom: 0.875rem;
    }

    .line {
        border-top: 0.063rem solid var(--main-border-color, #405d74);
        height: 0.125rem;
    }

    .brk-mail-row {
        display: flex;
        padding-bottom: 1rem;
    }

    .brk-mail-label-input-group {
        display: flex;
        padding-right: 0.2rem;
        width: 50%;
    }

    .brk-mail-label {
        padding-right: 0.1rem;
        width: 40%;
    }

    .brk-mail-result-container {
        width: 60%;
        display: flex;
    }

    .brk-mail-input {
        border: 0.063rem solid var(--secondary-border-color, #AAB4C1);
        width: 60%;
        display: flex;
    }

    .brk-mail-dropdown {
        border: 0.063rem solid var(--secondary-border-color, #AAB4C1);
        width: 60%;
    }

    .brk-mailion-result-variables-elements {
        display: flex;
        flex: 1;
    }

    .brk-mailion-addvariable-button {
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        font-weight: bold;
        color: var(--secondary-text-color, #2C3E50);
        text-align: center;
        height: 100%;
        aspect-ratio: 1 / 1;
    }

        .brk-mailion-addvariable-button:hover {
            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
        }

</style>
";


        /// <summary>
        /// Runs once per component instance, so the AddRange calls below do not accumulate
        /// duplicates across renders.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            secPassVars.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name == "Password").Select(v => v.Variable.Name));
            accVariables.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name == "ExchangeMailAccount").Select(v => v.Variable).Select(n => n.Name));

            // The entries of this collection are indexed by name; the same object is modified and
            // handed back on Accept.
            var parameters = (ParameterTemplateCollection)Parent.InputValue;
            // A VariableName entry takes priority: the individual User, Password, SecurePassword,
            // Domain and Url entries are then not read at all, and isSecurePass stays false. If no
            // variable has that name, or its value is null, every field stays null.
            if (parameters["VariableName"].ParameterData != null)
            {
                variableName = (string)parameters["VariableName"].ParameterData;
                VariableIde variable = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName);
                if (variable != null && variable.Variable.Value != null)
                {
                    // The value is cast to ExchangeMailAccount four times; a value of another type
                    // would throw here.
                    password = ((ExchangeMailAccount)variable.Variable.Value).Password;
                    user = ((ExchangeMailAccount)variable.Variable.Value).User;
                    url = ((ExchangeMailAccount)variable.Variable.Value).Url;
                    domain = ((ExchangeMailAccount)variable.Variable.Value).Domain;
                }
            }
            else
            {
                // SecurePassword wins over Password; if both have data, only the secure one is
                // loaded and password stays null.
                if (parameters["SecurePassword"].ParameterData!=null)
                {
                    isSecurePass = true;
                    securePass = (string)parameters["SecurePassword"].ParameterData;
                }
                else if(parameters["Password"].ParameterData != null)
                    password = (string)parameters["Password"].ParameterData;
                // Each entry is copied only when non-null, so missing entries leave their field
                // null rather than an empty string.
                if (parameters["User"].ParameterData != null)
                    user = (string)parameters["User"].ParameterData;
                if (parameters["Domain"].ParameterData != null)
                    domain = (string)parameters["Domain"].ParameterData;
                if (parameters["Url"].ParameterData != null)
                    url = (string)parameters["Url"].ParameterData;
            }

            

            // Replaces the modal's buttons with the translated Accept and Cancel, bound to
            // buttonAccept and buttonCancel.
            Parent.SetButtons(
                            new List<ButtonParams>
                            {
                new ButtonParams(Localization.Translate("Accept"), buttonAccept, null, null, false, true, null, null, null),
                new ButtonParams(Localization.Translate("Cancel"), buttonCancel, null, null, true, true, null, null, null)
                            });
        }

        /// <summary>
        /// Copies the field values back into the parameter collection and then closes the modal.
        /// Nothing is written back until this runs, so edits made in the inputs are lost on Cancel.
        /// </summary>
        private async Task buttonAccept()
        {
            var parameters = (ParameterTemplateCollection)Parent.InputValue;
            // Workflow-scoped view of the IDE variables; it is used only when a new variable has
            // to be bound to the VariableName parameter.
            List<VariableIde> variables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesIdeFromWorkflow(DataIde.DataManagementInstance.Variables);
            parameters["User"].ParameterData = user;
            // securePass is never edited by the form, so in the secure case it is written back
            // exactly as OnInitialized read it.
            if (!isSecurePass)
            {
                parameters["Password"].ParameterData = password;
                parameters["SecurePassword"].ParameterData = null;
            }
            else
            {                
                parameters["SecurePassword"].ParameterData = securePass;
                parameters["Password"].ParameterData = null;
            }
            
            parameters["Domain"].ParameterData = domain;
            // A null or empty Url is replaced with the Office 365 EWS endpoint. The field itself
            // is also overwritten, so the default is what gets stored in the Url entry.
            if (string.IsNullOrEmpty(url))
            {
                url = "https://outlook.office365.com/ews/exchange.asmx";
            }
            parameters["Url"].ParameterData = url;

            // In the new-variable branch the account variable named newVariableName is created or
            // updated first. UpdateValue then rebinds the VariableName parameter to it using the
            // workflow variables, the workflow Id and the selected activity's parameter Id.
            // Otherwise the dropdown's current variableName is stored, which can be null if none
            // was picked.
            if (isNewVariable)
            {
                createAccountVariable(DataIde.DataManagementInstance.Variables.Select(v=>v.Variable).ToList(), parameters?["VariableName"] as ParameterTemplateVariable);
                parameters["VariableName"].UpdateValue(newVariableName, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
                parameters["VariableName"].ParameterData = newVariableName;
            }
            else
            {
                parameters["VariableName"].ParameterData = variableName;
            }
            StateHasChanged();
            // The timer is disposed before closing so its callback stops requesting renders of a
            // closing component.
            timer?.Dispose();
            // The result carries the same collection instance that was read in OnInitialized, now
            // updated.
            Parent.CloseAsync(ModalResult.Ok(parameters));
        }

        /// <summary>
        /// Closes with a result that carries no parameters, so the collection keeps the values it
        /// had when the modal opened.
        /// </summary>
        private async Task buttonCancel()
        {
            Parent.CloseAsync(ModalResult.Ok());
        }

        /// <summary>
        /// These Update handlers are the ValueChanged callbacks of the text inputs; each casts the
        /// incoming object to string, so a non-string value would throw while null is accepted.
        /// </summary>
        private void UpdateUser(object userSelected)
        {
            user = (string)userSelected;
        }

        private void UpdatePassword(object pass)
        {
            password = (string)pass;
        }

        private void UpdateDomain(object domainSelected)
        {
            domain = (string)domainSelected;
        }

        /// <summary>
        /// Called by the account dropdown. It looks the chosen name up among all IDE variables, not
        /// only the workflow's.
        /// </summary>
        private void updateVariableName(object args)
        {
            variableName = (string)args;
            VariableIde variable = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName);

            // The pattern match covers a missing variable, a null value and a value of another
            // type alike; any of these clears all four fields.
            if (variable?.Variable.Value is ExchangeMailAccount account)
            {
                user = account.User;
                password = account.Password;
                domain = account.Domain;
                url = account.Url;
            }
            else
            {
                user = null;
                password = null;
                domain = null;
                url = null;
            }

            // A new Guid goes to every text input as its Id together with the reloaded values;
            // StateHasChanged is needed because this handler is a plain Action and not an
            // EventCallback.
            refreshGuid = Guid.NewGuid();
            StateHasChanged();
        }

        private void UpdateUrl(object urlSelected)
        {
            url = (string)urlSelected;
        }

        /// <summary>
        /// Called from buttonAccept with a freshly built list of all IDE variables and the
        /// VariableName parameter. A new account variable starts with a null value, so the
        /// credentials entered in the form are kept only in the parameters, not inside the
        /// variable.
        /// </summary>
        private void createAccountVariable(List<Variable> variables, ParameterTemplateVariable parameter)
        {
            // A name that already exists does not create a second variable; the else branch calls
            // ModifyVariable instead.
            if (!variables.ContainsVariable(newVariableName))
            {
                Variable variable = new Variable()
                {
                    Name = newVariableName,
                    ExpandedType = VariableTypeDefinitions.VariableTypes["ExchangeMailAccount"],
                    Value = null,
                    IsList = false,
                    IsTable = false,
                };
                variables.AddVariable(variable);
                VariableIde variableIde = new VariableIde(variable);
                DataIde.VariableDataManagement.AddVariableFromParameter(parameter, variableIde);
            }
            else
            {
                variables.ModifyVariable(null, variableName);
            }
            // Both branches mark the IDE data as changed and reload the variables so other views
            // pick up the change.
            DataIde.DataManagementInstance.HasChanges = true;
            DataIde.ReloadManagement.ReloadVariables();
        }

        /// <summary>
        /// Handler of the plus button. Because it is async void, the click's EventCallback sees it
        /// return at the first await and re-renders before the variable exists; the explicit
        /// StateHasChanged at the end shows the result.
        /// </summary>
        private async void AddVariable()
        {
            bool variableCreated = await DataIde.AddVariableFromParameter(((ParameterTemplateCollection)Parent.InputValue)["VariableName"] as ParameterTemplateVariable);
            // When the add dialog does not create a variable, the form is left untouched.
            if (!variableCreated) return;
            // The new name is read back from the VariableName parameter once the call reports
            // success, so the dropdown shows the created variable.
            variableName = (string)((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["VariableName"]).ParameterData;
            domain = null;
            url = null;
            user = null;
            password = null;
            // The fields are cleared because a freshly created account has no values yet, and the
            // new Guid goes to the inputs together with the empty values.
            refreshGuid = Guid.NewGuid();
            StateHasChanged();
        }
        private async void TestConnection()
        {
        }
        /// <summary>
        /// Starts a timer that fires immediately and then every 500 ms, cycling the indicator text
        /// through one, two and three dots.
        /// </summary>
        private void StartCheckingMessage()
        {
            int dotCount = 1;
            timer = new Timer((state) =>
            {
                checkingMessage = $"Checking {new string('.', dotCount)}";
                // Worked cycle: dotCount 1 gives "Checking ." and becomes 2, then 2 becomes 3,
                // then (3 % 3) + 1 brings it back to 1.
                dotCount = (dotCount % 3) + 1;
                // The timer callback runs on a thread-pool thread, so the render request is
                // marshalled through InvokeAsync onto the component's dispatcher.
                InvokeAsync(StateHasChanged);
            }, null, 0, 500);
        }

        /// <summary>
        /// Builds the form by hand. Each sequence number is a fixed literal that Blazor's diffing
        /// uses to match output between renders, so keep every call site's number constant and
        /// unique; gaps in the numbering are harmless.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Recomputed on every render, so both the dropdown and the inputs' variable
            // suggestions reflect variables added since the previous render.
            var workflowVariables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables);
            List<string> accountVariableNames = workflowVariables.Where(v => v.ExpandedType.Name == "ExchangeMailAccount").Select(v => v.Name).ToList();
            List<string> variableNames = workflowVariables.Select(v => v.Name).ToList();

            builder.AddMarkupContent(0, MailStyles);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "brk-container-mail");

            // Account variable selection
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "brk-four-cols");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "brk-mail-row");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "brk-mail-label-input-group");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "brk-mail-label");
            builder.OpenElement(13, "label");
            builder.AddContent(14, Localization.Translate("Mail_Variable", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "brk-mail-result-container");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "brk-mailion-result-variables-elements");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "style", "width:80%;min-width:80%;max-width:80%;");
            // Only ExchangeMailAccount-typed workflow variables are offered here, while the text
            // inputs below offer every workflow variable name.
            builder.OpenComponent<DropDownInputComponent>(22);
            builder.AddComponentParameter(23, "ValueChanged", new Action<object>(updateVariableName));
            builder.AddComponentParameter(24, "InputValue", variableName);
            builder.AddComponentParameter(25, "Dropdown", new DropDownItem(accountVariableNames, false, false));
            builder.AddComponentParameter(26, "Enabled", true);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(28, "div");
            // The plus button opens the IDE's add-variable flow through AddVariable, bound with
            // EventCallback.Factory so the click is tied to this component.
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "class", "brk-mailion-addvariable-button");
            builder.AddAttribute(31, "type", "button");
            builder.AddAttribute(32, "value", "+");
            builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddVariable));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Blank space and a horizontal rule separating the account selection from the
            // credential inputs.
            builder.AddMarkupContent(34, "<div class=\"whitespace\"></div>\r\n        <div class=\"line\"></div>\r\n        <div class=\"whitespace\"></div>");

            builder.OpenElement(35, "div");

            // User and password
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "brk-mail-row");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "brk-mail-label-input-group");
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "brk-mail-label");
            builder.OpenElement(42, "label");
            builder.AddContent(43, Localization.Translate("Mail_User", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "brk-mail-input");
            // User and Password sit side by side in one brk-mail-row, each in a half-width label
            // and input group.
            builder.OpenComponent<VariableStringInputComponent>(47);
            // All four inputs receive the same refreshGuid as Id; it changes only when the fields
            // are reloaded or cleared from outside the inputs.
            builder.AddComponentParameter(48, "Id", (Guid?)refreshGuid);
            builder.AddComponentParameter(49, "Placeholder", "User");
            builder.AddComponentParameter(50, "ValueChanged", new Action<object>(UpdateUser));
            builder.AddComponentParameter(51, "InputValue", (object)user);
            builder.AddComponentParameter(52, "Enabled", true);
            builder.AddComponentParameter(53, "VariableOptions", (IEnumerable<string>)variableNames);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "brk-mail-label-input-group");
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "brk-mail-label");
            builder.OpenElement(59, "label");
            builder.AddContent(60, Localization.Translate("Mail_Password", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "brk-mail-input");
            builder.OpenComponent<VariableStringInputComponent>(64);
            builder.AddComponentParameter(65, "Id", (Guid?)refreshGuid);
            builder.AddComponentParameter(66, "Placeholder", "Password");
            builder.AddComponentParameter(67, "ValueChanged", new Action<object>(UpdatePassword));
            builder.AddComponentParameter(68, "InputValue", (object)password);
            builder.AddComponentParameter(69, "Enabled", true);
            builder.AddComponentParameter(70, "VariableOptions", (IEnumerable<string>)variableNames);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Domain and URL
            builder.OpenElement(72, "div");
            // Domain and Url form the second row, built the same way as User and Password and
            // bound to UpdateDomain and UpdateUrl.
            builder.AddAttribute(73, "class", "brk-mail-row");
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "brk-mail-label-input-group");
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "brk-mail-label");
            builder.OpenElement(78, "label");
            builder.AddAttribute(79, "flex-nowrap");
            builder.AddContent(80, Localization.Translate("Exchange_Domain", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "brk-mail-input");
            builder.OpenComponent<VariableStringInputComponent>(84);
            builder.AddComponentParameter(85, "Id", (Guid?)refreshGuid);
            builder.AddComponentParameter(86, "Placeholder", "Domain");
            builder.AddComponentParameter(87, "ValueChanged", new Action<object>(UpdateDomain));
            builder.AddComponentParameter(88, "InputValue", (object)domain);
            builder.AddComponentParameter(89, "Enabled", true);
            builder.AddComponentParameter(90, "VariableOptions", (IEnumerable<string>)variableNames);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "brk-mail-label-input-group");
            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "brk-mail-label");
            builder.OpenElement(96, "label");
            builder.AddAttribute(97, "flex-nowrap");
            builder.AddContent(98, Localization.Translate("Exchange_Url", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "brk-mail-input");
            builder.OpenComponent<VariableStringInputComponent>(102);
            builder.AddComponentParameter(103, "Id", (Guid?)refreshGuid);
            builder.AddComponentParameter(104, "Placeholder", "Url");
            builder.AddComponentParameter(105, "ValueChanged", new Action<object>(UpdateUrl));
            builder.AddComponentParameter(106, "InputValue", (object)url);
            builder.AddComponentParameter(107, "Enabled", true);
            builder.AddComponentParameter(108, "VariableOptions", (IEnumerable<string>)variableNames);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }


    }
}
