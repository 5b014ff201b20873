/*
 * Edits the settings of a get-email activity in a modal dialog, reading the parameter collection
 * handed in through the cascading GenericModal and writing it back when the user accepts.
 * OnInitialized copies each stored parameter into editable fields, choosing between
 * account-variable mode and manual IMAP mode, and between a plain password and a password
 * variable. BuildRenderTree draws two tabs by hand: the Register tab holds the account and
 * credential fields, and the Filters tab holds one FilterComponent per filter plus the output
 * variable and the mail count. Input components report edits through small Update callbacks that
 * only store the new value in a field. ButAccept then pushes every field back through UpdateValue,
 * clearing whichever fields belong to the mode not chosen. It can also create the output mail
 * variable, and then closes the modal with the updated collection.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.InputComponents;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.Service;
using BasicPackageCommonData;
using CompoundDataModels.Activities;
using Microsoft.AspNetCore.Components.Web;
using IDELibrary.Core;
using CompoundDataModels.Parameters;
using CompoundDataModels.Variables;
using Extensions;
using DataModels;
using EmailEvents;
using EmailEvents.GetEmail;
using System.Net.Mail;

namespace EmailEventsIde.GetEmailIde;
/// <summary>
/// Blazor component with no .razor markup: the whole UI is emitted in BuildRenderTree, so every
/// element, attribute and sequence number is written out by hand.
/// </summary>
public class GetEmailAssistant : ComponentBase
{
    /// <summary>
    /// Supplies the modal whose InputValue must be a ParameterTemplateCollection. The code reads
    /// that collection at start-up and writes it back on accept, and uses the modal to register
    /// buttons, refresh and close.
    /// </summary>
    [CascadingParameter]
    public GenericModal Parent { get; set; }
    /// <summary>
    /// Gives access to the IDE's variable store, the selected workflow and activity, and the
    /// helpers for adding and reloading variables.
    /// </summary>
    [Inject]
    public DataIdeService DataIde { get; set; }
    /// <summary>
    /// Name of the output variable that receives the fetched mails; it is shown in the Filters tab
    /// dropdown and saved as the VariableName parameter.
    /// </summary>
    public string variableName;
    public string IMAPHost;
    public string IMAPPort;
    public string user;
    public string securePassword;
    public string password;
    public string numberEmails;
    /// <summary>
    /// True in account-variable mode. In that mode the manual host, port, user and password inputs
    /// are disabled and their labels greyed, and ButAccept saves only AccountVariableName.
    /// </summary>
    public bool isVarAcc = false;
    public bool isVarAccDisabled = true;
    /// <summary>
    /// Selected account variable name; it is saved only when isVarAcc is true.
    /// </summary>
    private string varAccName;

    /// <summary>
    /// Chooses which password input is drawn and saved: the securePass dropdown when true, the
    /// free-text password when false.
    /// </summary>
    private bool isSecurePass = false;
    /// <summary>
    /// Names of every IDE variable whose expanded type name is exactly "Password"; ChangePass uses
    /// the first one as a default.
    /// </summary>
    private List<string> secPassVars = new List<string>();
    private string securePass;

    /// <summary>
    /// Option values of the access-data select; updateMode toggles the mode on each change, so
    /// exactly two options are expected here.
    /// </summary>
    private List<string> regModesList = new List<string> { "Variable", "Manual" };
    /// <summary>
    /// Value shown by the mode select; it starts as "Manual" and becomes "Variable" when the stored
    /// parameters already name an account variable.
    /// </summary>
    private string selectedMode = "Manual";

    private List<string> accVariables = new List<string>();
    /// <summary>
    /// Names of variables whose type name contains "MailAccountR", gathered at start-up and used
    /// only to pre-select an account when switching to Variable mode.
    /// </summary>
    private List<string> AccVarNames = new List<string>();

    /// <summary>
    /// Working copy of the filters shown on the Filters tab. While the dialog is open each Filter
    /// string carries a "LISTFILTER." prefix, which ButAccept removes before saving.
    /// </summary>
    public List<EmailFilter> finalFilters = new List<EmailFilter>();

    public List<string> listOfSP = new List<string>();

    /// <summary>
    /// 1 shows the Register tab and 2 the Filters tab; the dialog opens on Register.
    /// </summary>
    private int activeTabIndex = 1;

    /// <summary>
    /// Stylesheet emitted as raw markup at the top of each render, so the component's classes are
    /// styled without a separate CSS file.
    /// </summary>
    private const string AssistantStyles = "<style>\r\n    /*------- SEPARADORES ---------*/\r\n\r\n    .whitespace {\r\n        margin-top: 0.875rem;\r\n        margin-bottom: 0.875rem;\r\n    }\r\n\r\n\r\n    .line {\r\n        border-top: 0.063rem solid black;\r\n        height: 0.125rem;\r\n        padding: 0;\r\n        margin: 1.25rem auto 0 auto;\r\n    }\r\n\r\n    /*------- CONTENEDOR -------*/\r\n\r\n    .brk-getemail-assistant-container {\r\n        font-family: var(--main-font-family, Lato);\r\n        font-size: var(--main-font-size, min(max(2vh,4px),12px));\r\n        letter-spacing: 0;\r\n        max-height: 20rem;\r\n        height: 20rem;\r\n        min-height: 20rem;\r\n        width: 30rem;\r\n        min-width: 30rem;\r\n        padding: 0.5rem;\r\n        overflow-x: hidden;\r\n    }\r\n\r\n\r\n        .brk-getemail-assistant-container .brk-getemail-label {\r\n            display: block;\r\n            margin-bottom: 0.313rem;\r\n            font-weight: bold;\r\n            color: #555;\r\n        }\r\n\r\n        .brk-getemail-assistant-container select, button {\r\n            /* padding: 0.125rem; */\r\n            border: 0.063rem solid #ccc;\r\n            font-size: 0.625rem;\r\n        }\r\n\r\n        .brk-getemail-assistant-container button {\r\n            cursor: pointer;\r\n            background-color: #9faebf;\r\n            transition: background-color 0.3s;\r\n            width: 100%;\r\n        }\r\n\r\n            .brk-getemail-assistant-container button:hover {\r\n                background-color: #9faebf;\r\n            }\r\n\r\n    .brk-getemail-addvariable-button {\r\n        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;\r\n        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);\r\n        opacity: 1;\r\n        font-weight: bold;\r\n        color: var(--secondary-text-color, #2C3E50);\r\n        text-align: center;\r\n        height: 100%;\r\n        aspect-ratio: 1 / 1;\r\n    }\r\n\r\n        .brk-getemail-addvariable-button:hover {\r\n            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;\r\n            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996A8);\r\n        }\r\n\r\n    .brk-getemail-nemails-input {\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        width: 100%;\r\n    }\r\n\r\n    .filter-row {\r\n        margin-top: 0.0125rem;\r\n        margin-bottom: 0.075rem;\r\n        padding-left: 0.25rem;\r\n        border: 0.063rem solid var(--main-border-color, #405d74);\r\n        max-height: 12rem;\r\n        height: 12rem;\r\n        min-height: 12rem;\r\n        overflow-y: scroll;\r\n    }\r\n\r\n    /*------- COMPONENTES ---------*/\r\n\r\n    .button {\r\n        background: transparent linear-gradient(180deg, var(--main-button-bg-color-start, #324A5E) 0%, var(--main-button-bg-color-end, #507492) 0%, var(--main-button-bg-color-start, #324A5E) 100%) 0% 0% no-repeat padding-box;\r\n        border: 0.0625rem solid var(--main-button-border-color,#405d74);\r\n        opacity: 1;\r\n        color: var(--main-text-color,#FAFAFA);\r\n        overflow: hidden;\r\n    }\r\n\r\n    .brk-text {\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        width: 100%;\r\n        opacity: 1;\r\n        max-width: 100%;\r\n        box-sizing: border-box; /* Asegura que el padding no aumente el ancho total */\r\n    }\r\n\r\n    .brk-getemail-dropdown {\r\n        width: 100%;\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        opacity: 1;\r\n        max-width: 100%;\r\n        box-sizing: border-box; /* Asegura que el padding no aumente el ancho total */\r\n    }\r\n\r\n    brk-getemail-label {\r\n        margin-right: 5px;\r\n    }\r\n    /*------- TABLA - PESTAÑAS -------*/\r\n\r\n    .brk-getemail-tab-header {\r\n        display: flex;\r\n    }\r\n\r\n        .brk-getemail-tab-header button {\r\n            border: none;\r\n            background-color: transparent;\r\n            padding: 0.625rem 1.25rem;\r\n            /*margin-right: 20px;*/\r\n            position: relative;\r\n            font-weight: bold;\r\n        }\r\n\r\n            .brk-getemail-tab-header button.active::after {\r\n                content: '';\r\n                position: absolute;\r\n                left: 0;\r\n                bottom: 0;\r\n                height: 0.188rem;\r\n                width: 100%;\r\n                background-color: #405d74; /* Color de la línea debajo del título seleccionado */\r\n            }\r\n    /*CONTENIDO PESTAÑAS*/\r\n\r\n    .brk-getemail-four-cols {\r\n        display: flex;\r\n        flex-direction: column;\r\n        width: 100%;\r\n    }\r\n\r\n    .brk-getemail-row {\r\n        display: flex;\r\n        flex-direction: row;\r\n        width: 100%; /* Asegura que las filas ocupen todo el ancho disponible */\r\n        padding: 0.5rem;\r\n        margin: 10px;\r\n    }\r\n\r\n    .brk-getemail-col1-3 {\r\n        width: 20%; /* Ajuste de ancho de las primeras columnas */\r\n        text-align: left;\r\n        /*    border: solid 2px green; */\r\n        /*   padding-right: 10px; */\r\n    }\r\n\r\n    .brk-getemail-col2 {\r\n        width: 25%; /* Ajuste de ancho de la segunda columna */\r\n        align-content: start;\r\n        align-self: start;\r\n        align-items: start;\r\n        float: left;\r\n        /*   border:solid 2px red; */\r\n    }\r\n\r\n    .brk-getemail-col4 {\r\n        width: 25%; /* Ajuste de ancho de la cuarta columna */\r\n        justify-content: flex-start;\r\n        /*  border: solid 2px blue; */\r\n    }\r\n\r\n    .brk-getemail-variable-dropdown-container {\r\n        width: 25%;\r\n        display: flex;\r\n    }\r\n\r\n    .brk-getemail-variable-dropdown {\r\n        width: 81%;\r\n        flex: 1;\r\n    }\r\n\r\n    .brk-getemail-input {\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        width: 100%;\r\n    }\r\n    .brk-getemail-result-variables-container {\r\n        padding-top: 1rem;\r\n        display: flex;\r\n    }\r\n\r\n    .brk-getemail-result-variable-container {\r\n        display: flex;\r\n        flex-basis: 50%;\r\n        padding-right: 1rem;\r\n    }\r\n\r\n    .brk-getemail-result-nemails-container {\r\n        display: flex;\r\n        flex-basis: 50%;\r\n        padding-left: 1rem;\r\n    }\r\n\r\n    .brk-getemail-result-variables-elements {\r\n        padding-left: 0.5rem;\r\n        display: flex;\r\n        flex: 1;\r\n        flex-basis: 50%;\r\n    }\r\n\r\n    /*Deshabilitar*/\r\n\r\n    .label-disabled {\r\n        color: gray;\r\n    }\r\n\r\n    .disabled-select {\r\n        background-color: lightgray;\r\n        color: gray;\r\n    }\r\n\r\n</style>\r\n\r\n";

    /// <summary>
    /// Inline SVG plus icon drawn inside the Add filter button on the Filters tab.
    /// </summary>
    private const string AddFilterIcon = "<svg version='1.1' id='plus-symbol' xmlns='http://www.w3.org/2000/svg' xmlns:xlink='http://www.w3.org/1999/xlink' width=\"14.733\" height=\"14.733\" x='0' y='0' viewBox='0 0 490 490' style='enable-background:new 0 0 490 490;' xml:space='preserve'><g><g><g><path d='M227.8,174.1v53.7h-53.7c-9.5,0-17.2,7.7-17.2,17.2s7.7,17.2,17.2,17.2h53.7v53.7c0,9.5,7.7,17.2,17.2,17.2s17.1-7.7,17.1-17.2v-53.7h53.7c9.5,0,17.2-7.7,17.2-17.2s-7.7-17.2-17.2-17.2h-53.7v-53.7c0-9.5-7.7-17.2-17.1-17.2S227.8,164.6,227.8,174.1z'></path><path d='M71.7,71.7C25.5,118,0,179.5,0,245s25.5,127,71.8,173.3C118,464.5,179.6,490,245,490s127-25.5,173.3-71.8C464.5,372,490,310.4,490,245s-25.5-127-71.8-173.3C372,25.5,310.5,0,245,0C179.6,0,118,25.5,71.7,71.7z M455.7,245c0,56.3-21.9,109.2-61.7,149s-92.7,61.7-149,61.7S135.8,433.8,96,394s-61.7-92.7-61.7-149S56.2,135.8,96,96s92.7-61.7,149-61.7S354.2,56.2,394,96S455.7,188.7,455.7,245z' fill='var(--main-bg-color, #324A5E)' fill-rule='evenodd'></path></g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g></svg>\r\n                        ";

    /// <summary>
    /// Loads the dialog state from the modal's parameter collection. The collection must contain
    /// the keys read here, and its Filters value must be a List&lt;EmailFilter&gt;.
    /// </summary>
    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Clears the lists in case the same instance is initialised again, so filters and password
        // entries are not duplicated.
        finalFilters.Clear();
        listOfSP.Clear();
        ParameterTemplateCollection par = (ParameterTemplateCollection)Parent.InputValue;
        // Collects candidate account variables from all IDE variables, not only those of the
        // selected workflow, matching on a type name that contains "MailAccountR".
        AccVarNames.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name.Contains("MailAccountR")).Select(v => v.Variable).ToList().Select(n => n.Name).ToList());
        secPassVars.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name == "Password").Select(v => v.Variable.Name));
        foreach (string s in par["SecurePassword"].Dropdown.DropDownValues)
        {
            listOfSP.Add(s);
        }

        // A stored AccountVariableName switches the dialog into Variable mode. For example, a
        // stored value "acc" sets varAccName to "acc", sets selectedMode to "Variable" and enables
        // the account dropdown.
        if (par["AccountVariableName"].ParameterData != null)
        {
            isVarAcc = true;
            varAccName = (string)par["AccountVariableName"].ParameterData;
            selectedMode = "Variable";
            isVarAccDisabled = false;
        }

        // Host and user are copied even in Variable mode, so their inputs show any old values,
        // greyed out.
        IMAPHost = (string)par["IMAPHost"].ParameterData;
        if (par["IMAPPort"].ParameterData != null) IMAPPort = (string)par["IMAPPort"].ParameterData;
        user = (string)par["User"].ParameterData;

        // The secure-password value takes precedence. If it is set, the plain Password parameter
        // is not read at all and the checkbox starts ticked.
        if ((string)par["SecurePassword"].ParameterData != null)
        {
            securePass = (string)par["SecurePassword"].ParameterData;
            isSecurePass = true;
        }
        else
        {
            password = (string)par["Password"].ParameterData;
            isSecurePass = false;
        }


        variableName = (string)par["VariableName"].ParameterData;


        // Without a stored count the dialog proposes "1", so the number field is never blank on
        // first open.
        if (par["NumberEmails"].ParameterData != null)
        {
            numberEmails = (string)par["NumberEmails"].ParameterData;
        }
        else { numberEmails = "1"; }

        // Existing filters are copied into the working list and each gets "LISTFILTER." prepended.
        // For example, a stored Filter "X" becomes "LISTFILTER.X" while editing. The Select
        // assigns to the same objects it returns.
        if (((List<EmailFilter>)par["Filters"].ParameterData).Count > 0)
        {
            foreach (EmailFilter filter in (List<EmailFilter>)par["Filters"].ParameterData)
            {
                finalFilters.Add(filter);
            }
            finalFilters = finalFilters.Select(filter =>
            {
                filter.Filter = "LISTFILTER." + filter.Filter;
                return filter;
            }).ToList();
        }
        else
        {
            // With no stored filters, one blank filter is added so the Filters tab always shows at
            // least one row.
            finalFilters.Add(new EmailFilter());
        }

        // Registers the modal footer buttons. Accept runs ButAccept and Cancel runs ButCancel,
        // with the isCancel flag passed to the modal.
        Parent.SetButtons(new List<ButtonParams> {
                    new ButtonParams(Translator.Localization.Translate("Accept"), ButAccept),
                    new ButtonParams(Translator.Localization.Translate("Cancel"), ButCancel, isCancel : true)
                });
        StateHasChanged();
    }


    /// <summary>
    /// Appends a filter with empty strings; rows left empty are dropped by ButAccept, so unused new
    /// rows are never saved.
    /// </summary>
    public void AddFilter()
    {
        finalFilters.Add(new EmailFilter("", ""));
    }

    /// <summary>
    /// Called back by a FilterComponent. Removing the last filter puts a fresh blank one back,
    /// keeping the tab from ever having zero rows.
    /// </summary>
    public void RemoveFilter(EmailFilter filter)
    {
        finalFilters.Remove(filter);
        if (finalFilters.Count == 0)
        {
            finalFilters.Add(new EmailFilter());
        }
    }

    /// <summary>
    /// Called when a FilterComponent reports a change; it only re-renders so the list reflects the
    /// edit.
    /// </summary>
    public void FilterChangeHandle()
    {
        StateHasChanged();
    }



    /// <summary>
    /// Handles the mode select. It stores the chosen value and then flips isVarAcc rather than
    /// reading the value, which works because the select has exactly two options.
    /// </summary>
    private void updateMode(ChangeEventArgs args)
    {
        this.selectedMode = (string)args.Value;
        if (isVarAcc)
        {
            isVarAcc = false;
            isVarAccDisabled = true;
        }
        else
        {
            // When entering Variable mode with no account chosen yet, the first MailAccountR-type
            // name is pre-selected; if there are none, varAccName stays empty.
            if (string.IsNullOrEmpty(varAccName)) if (AccVarNames.Count > 0) varAccName = AccVarNames[0];
            isVarAcc = true;
            isVarAccDisabled = false;
        }
        // Both the modal and this component are asked to redraw, since the enabled state of many
        // inputs depends on isVarAcc.
        Parent.Refresh();
        StateHasChanged();
    }

    /// <summary>
    /// Closes without saving the edited fields. It first strips one leading "LISTFILTER." from any
    /// filter in the stored Filters list that starts with it, then returns the original input
    /// collection as an Ok result.
    /// </summary>
    public async Task ButCancel()
    {
        foreach (EmailFilter filter in (List<EmailFilter>)((ParameterTemplateCollection)Parent.InputValue)["Filters"].ParameterData)
        {
            if (filter.Filter != null && filter.Filter.StartsWith("LISTFILTER."))
                filter.Filter = filter.Filter.Substring("LISTFILTER.".Length);
        }
        await Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
    }

    /// <summary>
    /// Writes every edited field back into the parameter collection and closes the modal with it.
    /// UpdateValue receives the selected workflow's variables, the workflow id and the selected
    /// activity's id each time.
    /// </summary>
    public async Task ButAccept()
    {

        ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

        List<VariableIde> variables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesIdeFromWorkflow(DataIde.DataManagementInstance.Variables);

        // In manual mode the host, port, user and one of the two password parameters are written,
        // and AccountVariableName is cleared so that only one access mode stays stored.
        if (!isVarAcc)
        {
            parameters["IMAPHost"].UpdateValue(IMAPHost, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["IMAPPort"].UpdateValue(IMAPPort, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["User"].UpdateValue(user, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            // Only the password style in use is kept. A ticked checkbox saves securePass and nulls
            // Password; otherwise the reverse happens, each through the one-argument UpdateValue.
            if (isSecurePass)
            {
                parameters["SecurePassword"].UpdateValue(securePass, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
                parameters["Password"].UpdateValue(null);
            }
            else
            {
                parameters["Password"].UpdateValue(password, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
                parameters["SecurePassword"].UpdateValue(null);
            }

            parameters["AccountVariableName"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
        }
        else
        {
            // In Variable mode the account name is saved and all five manual fields are set to
            // null, so the saved activity never mixes both modes.
            parameters["AccountVariableName"].UpdateValue(varAccName, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            parameters["IMAPHost"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["IMAPPort"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["User"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["SecurePassword"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            parameters["Password"].UpdateValue(null, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
        }

        // The count is saved as the raw string from the input, for example "1" or a variable name
        // picked from the options.
        parameters["NumberEmails"].UpdateValue(numberEmails, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);



        // Drops rows whose Filter is null or empty, such as blank rows from AddFilter or the
        // placeholder row, before saving.
        finalFilters = finalFilters.Where(f => !string.IsNullOrEmpty(f.Filter)).ToList();
        // Removes every occurrence of "LISTFILTER.", so "LISTFILTER.X" is saved as "X"; the same
        // filter objects are modified and then saved.
        finalFilters = finalFilters.Select(filter =>
        {
            filter.Filter = filter.Filter.Replace("LISTFILTER.", "");
            return filter;
        }).ToList();
        parameters["Filters"].UpdateValue(finalFilters, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

        // The output variable is created or updated and its parameter written only when a name was
        // chosen; an empty name leaves VariableName as it was.
        if (!string.IsNullOrEmpty(variableName))
        {
            // Passes the plain Variable objects of all IDE variables and the VariableName
            // parameter, cast as ParameterTemplateVariable, to createMailVariable.
            createMailVariable((from item in DataIde.DataManagementInstance.Variables select item.Variable).ToList(), parameters?["VariableName"] as ParameterTemplateVariable);
            parameters["VariableName"].UpdateValue(variableName, variables, DataIde.DataManagementInstance.SelectedWorkflow.Id, DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
        }


        // Closes with an Ok result carrying the same collection that was updated in place above.
        await Parent.CloseAsync(ModalResult.Ok(parameters));
    }


    /// <summary>
    /// Stores the account variable picked in the dropdown and redraws both the modal and this
    /// component.
    /// </summary>
    private void updateVariableName(Object? newValue)
    {
        varAccName = (string)newValue;


        Parent.Refresh();
        StateHasChanged();
    }

    /// <summary>
    /// Each of these value handlers casts the input component's value to string and stores it;
    /// nothing is saved until ButAccept runs.
    /// </summary>
    private void UpdateOutputVariableValue(object? newValue)
    {
        variableName = (string)newValue;
    }

    private void UpdateNumerEmailsValue(object? newValue)
    {
        numberEmails = (string)newValue;
    }

    private void UpdateUserValue(object? newValue)
    {
        user = (string)newValue;
    }

    private void UpdatePasswordValue(object? newValue)
    {
        password = (string)newValue;
    }

    private void UpdateImapHostValue(object? newValue)
    {
        IMAPHost = (string)newValue;
    }

    private void UpdateImapPortValue(object? newValue)
    {
        IMAPPort = (string)newValue;
    }

    /// <summary>
    /// Handler for the "+" button beside the output dropdown; it is an async void method used
    /// directly as the click callback.
    /// </summary>
    private async void AddVariable()
    {
        // Asks the IDE to create a variable for the VariableName parameter; a false result, for
        // example a cancelled dialog, leaves the field unchanged.
        bool variableCreated = await DataIde.AddVariableFromParameter((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["VariableName"]);
        if (!variableCreated) return;

        // Reads back the name that the add-variable flow stored in the parameter's ParameterData,
        // so the dropdown shows the new variable.
        variableName = (string)(((ParameterTemplate)((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["VariableName"])).ParameterData);

        StateHasChanged();
    }

    /// <summary>
    /// Returns the class that greys manual-mode labels while Variable mode is active, and an empty
    /// string otherwise.
    /// </summary>
    private string GetLabelClass()
    {
        return isVarAcc ? "label-disabled" : "";
    }


    /// <summary>
    /// Toggles between plain and secure password. On switching to secure, if no password variable
    /// has been chosen yet, the first "Password"-type name is picked when one exists.
    /// </summary>
    private void ChangePass()
    {
        if (isSecurePass)
        {
            isSecurePass = false;
        }
        else
        {
            if (string.IsNullOrEmpty(securePass))
            {
                if (secPassVars.Count > 0) securePass = secPassVars[0];
            }
            isSecurePass = true;
        }
    }

    /// <summary>
    /// Changes the visible tab; Blazor re-renders after the click callback, so no explicit
    /// StateHasChanged is needed.
    /// </summary>
    private void SwitchToTab(int tabNumber)
    {
        activeTabIndex = tabNumber;
    }

    /// <summary>
    /// Marks the button of the current tab "active", which the stylesheet underlines.
    /// </summary>
    private string GetTabButtonClass(int tabNumber)
    {
        return activeTabIndex == tabNumber ? "active" : "";
    }

    private void UpdateSecurePass(Object? newValue)
    {
        securePass = (string)newValue;
    }

    /// <summary>
    /// Makes sure an output variable named variableName exists as a list of the "Mail" type and
    /// then marks the IDE data as changed.
    /// </summary>
    private void createMailVariable(List<Variable> variables, ParameterTemplateVariable? parameter)
    {
        // A new name creates a list variable of the "Mail" type with no value, adds it to the
        // given list, and registers it through VariableDataManagement linked to the VariableName
        // parameter.
        if (!variables.ContainsVariable(variableName))
        {
            Variable variable = new Variable
            {
                Name = variableName,
                ExpandedType = VariableTypeDefinitions.VariableTypes["Mail"],
                Value = null,
                IsList = true,
                IsTable = false,
            };
            variables.AddVariable(variable);
            VariableIde ideVariable = new VariableIde(variable);
            DataIde.VariableDataManagement.AddVariableFromParameter(parameter, ideVariable);
        }
        else
        {
            // An existing name is passed to ModifyVariable with null as the first argument instead
            // of being created again.
            variables.ModifyVariable(null, variableName);
        }

        // Flags unsaved changes and reloads the IDE variables so the new or modified variable
        // appears in other views.
        DataIde.DataManagementInstance.HasChanges = true;
        DataIde.ReloadManagement.ReloadVariables();
    }

    /// <summary>
    /// Variables that belong to the selected workflow; they supply the dropdowns and the variable
    /// options of the text inputs.
    /// </summary>
    private List<Variable> GetWorkflowVariables()
    {
        return DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables);
    }

    private List<string> GetWorkflowVariableNames()
    {
        return GetWorkflowVariables().Select(v => v.Name).ToList();
    }

    /// <summary>
    /// Renders the stylesheet, the tab header, and then either the Register tab (index 1) or the
    /// Filters tab. Sequence numbers are fixed literals so Blazor's diff can match elements between
    /// renders; the two tabs use separate ranges.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, AssistantStyles);
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "brk-getemail-assistant-container");

        // The tab header holds two buttons, each calling SwitchToTab with its index and getting
        // the "active" class when selected.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "brk-getemail-tab-header");
        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "id", "tab1");
        builder.AddAttribute(9, "class", GetTabButtonClass(1));
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SwitchToTab(1)));
        builder.AddContent(11, Translator.Localization.Translate("Register"));
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n            ");
        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "id", "tab2");
        builder.AddAttribute(15, "class", GetTabButtonClass(2));
        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SwitchToTab(2)));
        builder.AddContent(17, Translator.Localization.Translate("Filters"));
        builder.CloseElement();
        builder.CloseElement();

        // Register tab: the access-mode row, then user and password, then IMAP host and port.
        if (activeTabIndex == 1)
        {
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "brk-getemail-four-cols");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "brk-getemail-row");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "brk-getemail-col1-3");
            builder.OpenElement(24, "label");
            builder.AddContent(25, Translator.Localization.Translate("Mail_AccessData", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n                    ");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "brk-getemail-col2");
            builder.OpenElement(29, "select");
            builder.AddAttribute(30, "class", "brk-getemail-dropdown");
            // The select's value is set to selectedMode after the onchange handler, so the shown
            // option follows the field on each render.
            builder.AddAttribute(31, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs args) => updateMode(args)));
            builder.AddAttribute(32, "value", selectedMode);
            // Each mode string is used both as the option value and as its visible text; all
            // options share sequence numbers, as is normal in a loop.
            foreach (string mode in regModesList)
            {
                builder.OpenElement(33, "option");
                builder.AddAttribute(34, "value", mode);
                builder.AddContent(35, mode);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n                    <div style=\"width: 5%;\"></div>\r\n                    ");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "brk-getemail-col1-3");
            builder.OpenElement(39, "label");
            builder.AddContent(40, Translator.Localization.Translate("Mail_Variable", "BasicPackageTranslator"));
            builder.AddContent(41, ":");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n                    ");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "brk-getemail-variable-dropdown-container");
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "brk-getemail-variable-dropdown");
            // Account variable dropdown; it is enabled only in Variable mode and sends picks to
            // updateVariableName.
            builder.OpenComponent<DropDownInputComponent>(47);
            builder.AddComponentParameter(48, "ValueChanged", new Action<object>(updateVariableName));
            builder.AddComponentParameter(49, "InputValue", varAccName);
            // The choices here are workflow variables whose .NET type is MailAccount, a different
            // test from the name-based AccVarNames list.
            builder.AddComponentParameter(50, "Dropdown", new DropDownItem(GetWorkflowVariables().Where(v => v.ExpandedType.DotnetType == typeof(MailAccount)).Select(v => v.Name).ToList(), false, false));
            builder.AddComponentParameter(51, "Enabled", isVarAcc);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(52, "<div class=\"whitespace\"></div>\r\n            <div class=\"line\"></div>\r\n            <div class=\"whitespace\"></div>");

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "brk-getemail-four-cols");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "brk-getemail-row");
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "brk-getemail-col1-3");
            builder.OpenElement(59, "label");
            builder.AddAttribute(60, "class", "brk-getemail-label " + GetLabelClass());
            builder.AddContent(61, Translator.Localization.Translate("Mail_User", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(62, "\r\n                    ");
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "brk-getemail-col2");
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "brk-getemail-input");
            // Each VariableStringInputComponent gets an empty Guid as Id, a placeholder, its
            // update callback, the current value, the enabled flag, and the workflow variable
            // names as options.
            builder.OpenComponent<VariableStringInputComponent>(67);
            builder.AddComponentParameter(68, "Id", (Guid?)Guid.Empty);
            builder.AddComponentParameter(69, "Placeholder", "User");
            builder.AddComponentParameter(70, "ValueChanged", new Action<object>(UpdateUserValue));
            builder.AddComponentParameter(71, "InputValue", (object)user);
            builder.AddComponentParameter(72, "Enabled", !isVarAcc);
            builder.AddComponentParameter(73, "VariableOptions", (IEnumerable<string>)GetWorkflowVariableNames());
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(74, "\r\n                    <div style=\"width: 5%;\"></div>\r\n                    ");
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "brk-getemail-col1-3");
            builder.OpenElement(77, "label");
            builder.AddAttribute(78, "class", "brk-getemail-label " + GetLabelClass());
            builder.AddContent(79, Translator.Localization.Translate("Mail_Password", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(80, "\r\n                    ");
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "style", "padding: 0px; margin: 0px; max-height: 32px; height: 32px;");
            // Only one password input exists at a time: a dropdown of the workflow's
            // "Password"-type variables in secure mode, or a free-text input otherwise.
            if (isSecurePass)
            {
                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "brk-getemail-variable-dropdown");
                builder.OpenComponent<DropDownInputComponent>(85);
                builder.AddComponentParameter(86, "ValueChanged", new Action<object>(UpdateSecurePass));
                builder.AddComponentParameter(87, "InputValue", securePass);
                builder.AddComponentParameter(88, "Dropdown", new DropDownItem(GetWorkflowVariables().Where(v => v.ExpandedType.Name == "Password").Select(v => v.Name).ToList(), false, false));
                builder.AddComponentParameter(89, "Enabled", !isVarAcc);
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(90, "div");
                builder.AddAttribute(91, "class", "brk-getemail-input");
                builder.OpenComponent<VariableStringInputComponent>(92);
                builder.AddComponentParameter(93, "Id", (Guid?)Guid.Empty);
                builder.AddComponentParameter(94, "Placeholder", "Password");
                builder.AddComponentParameter(95, "ValueChanged", new Action<object>(UpdatePasswordValue));
                builder.AddComponentParameter(96, "InputValue", (object)password);
                builder.AddComponentParameter(97, "Enabled", !isVarAcc);
                builder.AddComponentParameter(98, "VariableOptions", (IEnumerable<string>)GetWorkflowVariableNames());
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "style", "display: flex; align-items: center; height: 100%; margin-left: 2rem; margin-bottom: 3rem; font-size: 0.70rem; transform: scale(0.80); transform-origin: left; font-weight: bold;");
            builder.OpenElement(101, "label");
            builder.AddAttribute(102, "class", "brk-getemail-label " + GetLabelClass());
            builder.AddAttribute(103, "for", "warningSwitch");
            builder.AddAttribute(104, "style", "font-weight: bold;");
            builder.AddContent(105, Translator.Localization.Translate("SecurePass"));
            builder.CloseElement();
            builder.AddMarkupContent(106, "\r\n                            ");
            // The secure-password checkbox calls ChangePass on click, shows isSecurePass as its
            // checked state, and is disabled in Variable mode.
            builder.OpenElement(107, "input");
            builder.AddAttribute(108, "style", "margin-left: 0.5rem;");
            builder.AddAttribute(109, "type", "checkbox");
            builder.AddAttribute(110, "id", "warningSwitch");
            builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ChangePass()));
            builder.AddAttribute(112, "checked", isSecurePass);
            builder.AddAttribute(113, "disabled", isVarAcc);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "brk-getemail-four-cols");
            builder.OpenElement(116, "div");
            builder.AddAttribute(117, "class", "brk-getemail-row");
            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "brk-getemail-col1-3");
            builder.AddAttribute(120, "style", "flex-wrap: nowrap;");
            builder.OpenElement(121, "label");
            builder.AddAttribute(122, "class", "brk-getemail-label " + GetLabelClass());
            builder.AddAttribute(123, "flex-nowrap");
            builder.AddContent(124, Translator.Localization.Translate("Mail_ImapHost", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(125, "\r\n                    ");
            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "class", "brk-getemail-col2");
            builder.OpenElement(128, "div");
            builder.AddAttribute(129, "class", "brk-getemail-input");
            builder.OpenComponent<VariableStringInputComponent>(130);
            builder.AddComponentParameter(131, "Id", (Guid?)Guid.Empty);
            builder.AddComponentParameter(132, "Placeholder", "IMAPHost");
            builder.AddComponentParameter(133, "ValueChanged", new Action<object>(UpdateImapHostValue));
            builder.AddComponentParameter(134, "InputValue", (object)IMAPHost);
            builder.AddComponentParameter(135, "Enabled", !isVarAcc);
            builder.AddComponentParameter(136, "VariableOptions", (IEnumerable<string>)GetWorkflowVariableNames());
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(137, "\r\n\r\n                    <div style=\"width: 5%;\"></div>\r\n                    ");
            builder.OpenElement(138, "div");
            // The port column wrapper also gets the greyed class, in addition to its label.
            builder.AddAttribute(139, "class", "brk-getemail-col1-3 " + GetLabelClass());
            builder.AddAttribute(140, "style", "flex-wrap: nowrap;");
            builder.OpenElement(141, "label");
            builder.AddAttribute(142, "class", "brk-getemail-label " + GetLabelClass());
            builder.AddAttribute(143, "flex-nowrap");
            builder.AddContent(144, Translator.Localization.Translate("Mail_ImapPort", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(145, "\r\n\r\n                    ");
            builder.OpenElement(146, "div");
            builder.AddAttribute(147, "class", "brk-getemail-col4");
            builder.OpenElement(148, "div");
            builder.AddAttribute(149, "class", "brk-getemail-input");
            builder.OpenComponent<VariableStringInputComponent>(150);
            builder.AddComponentParameter(151, "Id", (Guid?)Guid.Empty);
            builder.AddComponentParameter(152, "Placeholder", "IMAPPort");
            builder.AddComponentParameter(153, "ValueChanged", new Action<object>(UpdateImapPortValue));
            builder.AddComponentParameter(154, "InputValue", (object)IMAPPort);
            builder.AddComponentParameter(155, "Enabled", !isVarAcc);
            builder.AddComponentParameter(156, "VariableOptions", (IEnumerable<string>)GetWorkflowVariableNames());
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // Filters tab: a scrolling list of filter rows with an Add button, then the output
            // variable and the mail count.
            builder.OpenElement(157, "div");
            builder.AddAttribute(158, "class", "brk-getemail-four-cols");
            builder.OpenElement(159, "div");
            builder.AddAttribute(160, "class", "filter-row");
            // Each FilterComponent receives its own filter and the whole working list, plus
            // callbacks for removal and change, and the workflow variables.
            foreach (EmailFilter filter in finalFilters)
            {
                builder.OpenComponent<FilterComponent>(161);
                builder.AddComponentParameter(162, "Filter", filter);
                builder.AddComponentParameter(163, "FiltersSelect", finalFilters);
                builder.AddComponentParameter(164, "OnFilterRemoved", EventCallback.Factory.Create<EmailFilter>(this, RemoveFilter));
                builder.AddComponentParameter(165, "OnFilterChanged", EventCallback.Factory.Create(this, FilterChangeHandle));
                builder.AddComponentParameter(166, "Variables", GetWorkflowVariables());
                builder.CloseComponent();
            }
            // The Add button appends a blank filter row through AddFilter; the new row appears on
            // the next render.
            builder.OpenElement(167, "button");
            builder.AddAttribute(168, "class", "button");
            builder.AddAttribute(169, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddFilter()));
            builder.AddMarkupContent(170, AddFilterIcon);
            builder.AddContent(171, Translator.Localization.Translate("Mail_Add", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(172, "\r\n                    <div></div>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(173, "div");
            builder.AddAttribute(174, "class", "brk-getemail-result-variables-container");
            builder.OpenElement(175, "div");
            builder.AddAttribute(176, "class", "brk-getemail-result-variable-container");
            builder.OpenElement(177, "span");
            builder.AddContent(178, Translator.Localization.Translate("Mail_MailsVariable", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(179, "\r\n                    ");
            builder.OpenElement(180, "div");
            builder.AddAttribute(181, "class", "brk-getemail-result-variables-elements");
            builder.OpenComponent<DropDownInputComponent>(182);
            builder.AddComponentParameter(183, "ValueChanged", new Action<object>(UpdateOutputVariableValue));
            builder.AddComponentParameter(184, "InputValue", variableName);
            // The output dropdown lists every non-internal IDE variable whose collection type is
            // List<MailMessage>, not only those of the selected workflow.
            builder.AddComponentParameter(185, "Dropdown", new DropDownItem(DataIde.DataManagementInstance.Variables.Where(v => !v.Variable.IsInternal && v.Variable.ExpandedType.DotnetCollectionType == typeof(List<MailMessage>)).Select(v => v.Variable.Name).ToList(), false, false));
            builder.AddComponentParameter(186, "Enabled", true);
            builder.CloseComponent();
            builder.AddMarkupContent(187, "\r\n                        ");
            builder.OpenElement(188, "div");
            builder.OpenElement(189, "input");
            builder.AddAttribute(190, "class", "brk-getemail-addvariable-button");
            builder.AddAttribute(191, "type", "button");
            builder.AddAttribute(192, "value", "+");
            // The "+" button starts AddVariable to create a new output variable from the
            // VariableName parameter.
            builder.AddAttribute(193, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddVariable));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(194, "\r\n\r\n                ");
            builder.OpenElement(195, "div");
            builder.AddAttribute(196, "class", "brk-getemail-result-nemails-container");
            builder.OpenElement(197, "span");
            builder.AddContent(198, Translator.Localization.Translate("Mail_NMails", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(199, "\r\n                    ");
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "class", "brk-getemail-result-variables-elements");
            builder.OpenElement(202, "div");
            builder.AddAttribute(203, "class", "brk-getemail-nemails-input");
            // Mail count input; it is always enabled because the count applies in both access
            // modes.
            builder.OpenComponent<VariableStringInputComponent>(204);
            builder.AddComponentParameter(205, "Id", (Guid?)Guid.Empty);
            builder.AddComponentParameter(206, "Placeholder", "Parameter value");
            builder.AddComponentParameter(207, "ValueChanged", new Action<object>(UpdateNumerEmailsValue));
            builder.AddComponentParameter(208, "InputValue", (object)numberEmails);
            builder.AddComponentParameter(209, "Enabled", true);
            builder.AddComponentParameter(210, "VariableOptions", (IEnumerable<string>)GetWorkflowVariableNames());
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // These close the assistant container and the outer modal-container div opened before the
        // tab header.
        builder.CloseElement();
        builder.CloseElement();
    }
}
