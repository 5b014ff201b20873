/*
 * Backs a modal dialog that configures opening a browser: the browser type, a start URL, whether
 * insecure certificates are accepted, and an optional variable of type BrowserData that holds the
 * browser. OnInitialized lists the existing BrowserData variables by name, reads the current
 * values from the parameter collection that the parent modal passes as InputValue, and registers
 * the Accept and Cancel buttons. Change handlers update the private fields as the user edits.
 * Accept writes the fields back into that same collection and closes the modal with an Ok result.
 * Cancel closes it and returns the input without writing any field into it.
 */
using BasicPackageCommonData;
using CompoundDataModels.Parameters;
using DataModels;
using Extensions;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Translator;

namespace SelectorsWebEventsIde.OpenBrowserIde;

public partial class OpenBrowserAssistant
{
    [CascadingParameter]
    public GenericModal Parent { get; set; }
    [Inject]
    public DataIdeService DataIde { get; set; }
    /// <summary>
    /// Options offered for browserSelected; its default "Chrome" matches the first entry.
    /// </summary>
    public List<string> Browser { get; set; } = new() { "Chrome", "Firefox", "Edge" };
    private List<string> browserDatas { get; set; } = new();
    private string browserSelected { get; set; } = "Chrome";
    private string url { get; set; } = null;
    private bool acceptInsecureCertificates;
    private Guid refreshGuid = Guid.Empty;
    private string variableName { get; set; }
    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Only variables whose expanded type name is exactly "BrowserData" are offered as targets.
        browserDatas = DataIde.DataManagementInstance.Variables
                               .Where(x => x.Variable.ExpandedType.Name.Equals("BrowserData"))
                               .Select(x => x.Variable.Name)
                               .ToList();

        var parameters = (ParameterTemplateCollection)Parent.InputValue;

        if (parameters["BrowserName"] != null)
        {
            variableName = parameters["BrowserName"].ParameterData as string;
            var varCreated = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName);
            // If the named variable exists and already has a value, its browser name seeds the
            // selection.
            if (varCreated != null && varCreated.Variable.Value != null)
            {
                browserSelected = ((BrowserData)varCreated.Variable.Value).BrowserName;
            }
        }

        if (parameters["AcceptInsecureCertificates"] != null)
        {
            acceptInsecureCertificates = (bool)parameters["AcceptInsecureCertificates"].ParameterData;
        }

        // This runs after the variable lookup, so the BrowserType parameter replaces any browser
        // name read from the variable; a non-string BrowserType yields null through the as cast.
        if (parameters != null)
        {
            url = parameters["Url"].ParameterData as string;
            browserSelected = parameters["BrowserType"].ParameterData as string;
        }

        // The modal invokes these callbacks; the Cancel button is flagged with isCancel.
        Parent.SetButtons(new List<ButtonParams>
        {
            new ButtonParams(Localization.Translate("Accept"), buttonAccept),
            new ButtonParams(Localization.Translate("Cancel"), buttonCancel, isCancel:true)
        });

    }
    private void HandleSelectedBrowser(ChangeEventArgs e)
    {
        browserSelected = e.Value.ToString();
    }
    private void UpdateDropDownValue(string option)
    {
        variableName = option;
    }
    private async Task buttonCancel()
    {
        await Parent.CloseAsync(ModalResult.Cancel(Parent.InputValue));
    }
    private async Task buttonAccept()
    {
        var parameters = (ParameterTemplateCollection)Parent.InputValue;

        // With a variable name, the chosen browser is also stored into that variable as a new
        // BrowserData carrying only BrowserName. Without one, BrowserName is cleared and the IDE's
        // variables are reloaded.
        if (!string.IsNullOrEmpty(variableName))
        {
            parameters["Url"].ParameterData = url;
            parameters["BrowserName"].ParameterData = variableName;
            parameters["BrowserType"].ParameterData = browserSelected;

            BrowserData browserData = new BrowserData();
            browserData.BrowserName = browserSelected;
            DataIde.DataManagementInstance.Variables.Select(v => v.Variable).ToList().ModifyVariable(browserData, variableName);
        }
        else
        {
            parameters["Url"].ParameterData = url;
            parameters["BrowserName"].ParameterData = null;
            parameters["BrowserType"].ParameterData = browserSelected;
            DataIde.ReloadManagement.ReloadVariables();
            StateHasChanged();
        }

        // This is set after both branches, so the Ok result always carries the checkbox state.
        parameters["AcceptInsecureCertificates"].ParameterData = acceptInsecureCertificates;
        await Parent.CloseAsync(ModalResult.Ok(parameters));
    }
    /// <summary>
    /// Builds a single-value BrowserData variable named after variableName and scoped to the
    /// selected workflow, then registers it through the BrowserName parameter. It passes null when
    /// parameters is null or when BrowserName is not a ParameterTemplateVariable.
    /// </summary>
    public void CreateBrowserDataVariable(ParameterTemplateCollection parameters, BrowserData browserData)
    {

        var newVariable = new Variable
        {
            Name = variableName,
            ExpandedType = VariableTypeDefinitions.VariableTypes["BrowserData"],
            Value = browserData,
            IsList = false,
            IsTable = false
        };
        newVariable.WorkflowScopes.Add(DataIde.DataManagementInstance.SelectedWorkflow.Id);
        var varIde = new CompoundDataModels.Variables.VariableIde(newVariable);
        DataIde.VariableDataManagement.AddVariableFromParameter(parameters?["BrowserName"] as ParameterTemplateVariable, varIde);

    }
    private void UpdateUrlValue(object newValue)
    {
        url = (string)newValue;
    }
    private void VariableNameChanged(object newValue)
    {
        variableName = (string)newValue;
        CompoundDataModels.Variables.VariableIde varIde = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == (string)newValue);
        // An unknown name is wrapped around a new Variable, so the value check below still has an
        // object to read.
        if (varIde == null) varIde = new CompoundDataModels.Variables.VariableIde(new Variable());
        // When there is no stored BrowserData, the URL is cleared; otherwise the stored browser
        // name becomes the selection and the URL is kept.
        if ((BrowserData)varIde.Variable.Value == null)
        {
            url = null;
        }
        else
        {
            browserSelected = ((BrowserData)varIde.Variable.Value).BrowserName;
        }



        StateHasChanged();
    }
    private async void AddVariableOutput()
    {
        bool variableCreated = await DataIde.AddVariableFromParameter((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["BrowserName"]);

        // If creation did not happen, the method returns early; otherwise the new name is read
        // back from the BrowserName parameter's data.
        if (!variableCreated)
            return;

        variableName = (string)((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["BrowserName"]).ParameterData;
        StateHasChanged();
    }
}
