/*
 * Backs a modal dialog that edits the parameters of an Exchange get-email activity, held in the
 * modal's `ParameterTemplateCollection`. `OnInitialized` copies the parameter values into the
 * fields and registers the Accept and Cancel buttons, so it must run before either button can
 * fire. The handlers below it then change only those fields. `ButAccept` writes the fields back
 * through `UpdateValue`, may create an output variable, and closes with the collection.
 * `ButCancel` only removes the filter prefix from the stored filter list before closing. While the
 * dialog is open, every entry in `finalFilters` carries a "LISTFILTER." prefix, and Accept or
 * Cancel removes it again.
 */
using CompoundDataModels.Parameters;
using DataModels;
using Extensions;
using IDELibrary.Shared.Modal.ModalTemplates;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Translator;
using ExchangeEmailEvents.ExchangeGetEmail;
using System.Collections.Generic;
using System.Linq;
using IDELibrary.Services;
using CompoundDataModels.Variables;
using BasicPackageCommonData;
using System.Threading.Tasks;
using IDELibrary.Shared.InputComponents;

namespace ExchangeEmailEventsIde.ExchangeGetEmailIde
{
    public partial class ExchangeGetEmailAssistant : ComponentBase
    {
        [CascadingParameter]
        public GenericModal Parent { get; set; }

        [Inject]
        public DataIdeService DataIde { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Limpiar y establecer valores iniciales desde los parámetros
            finalFilters.Clear();
            listOfSP.Clear();

            // The cast fails if the modal was opened with any other input type; every later lookup
            // uses this collection.
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            // Collects the names of variables whose type name contains "ExchangeMailAccount", and
            // `updateMode` uses the first of them as a default.
            secAccVarNames.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name.Contains("ExchangeMailAccount")).Select(v => v.Variable).ToList().Select(n => n.Name).ToList());
            // Collects the names of variables whose type name is exactly "Password"; `ChangePass`
            // falls back to the first of them.
            secPassVars.AddRange(DataIde.DataManagementInstance.Variables.Where(v=>v.Variable.ExpandedType.Name=="Password").Select(v=> v.Variable.Name));


            // Recorrer secure passwords del dropdown
            foreach (string secPassVar in parameters["SecurePassword"].Dropdown.DropDownValues)
            {
                listOfSP.Add(secPassVar);
            }

            // A stored account variable name puts the dialog into variable mode, with the account
            // selector enabled.
            if (parameters["AccountVariableName"].ParameterData != null)
            {
                isVarAcc = true;
                varAccName = (string)parameters["AccountVariableName"].ParameterData;

                selectedMode = "Variable";

                isVarAccDisabled = false;
            }
            
            domain = (string)parameters["Domain"].ParameterData;

            url = (string)parameters["Url"].ParameterData;
            
            user = (string)parameters["User"].ParameterData;

            

            // A stored secure password wins over a plain one, so the Password parameter is read
            // only when SecurePassword is null.
            if (parameters["SecurePassword"].ParameterData!= null)
            {
                    securePass = (string)parameters["SecurePassword"].ParameterData;
                    isSecurePass = true;
            }
            else
            {
                password = (string)parameters["Password"].ParameterData;
                isSecurePass = false;
            }

            // Si existen esos parámetros los guardamos
            variableName = (string)parameters["VariableName"].ParameterData;

            // With no stored value, the message count defaults to the string "1".
            if (parameters["NumberOfMessages"].ParameterData != null)
            {
                numberEmails = (string)parameters["NumberOfMessages"].ParameterData;
            }
            else
            {
                numberEmails = "1";
            }

            //Guardamos los filtros de salida
            if (((List<ExchangeEmailFilter>)parameters["Filters"].ParameterData).Count> 0)
            {
                foreach (ExchangeEmailFilter filter in (List<ExchangeEmailFilter>)parameters["Filters"].ParameterData)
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
                // An empty list still gets one blank filter so that there is a row to edit.
                finalFilters.Add(new ExchangeEmailFilter());
            }

            
            // Establecemos los botones (ok,cancel,etc);
            Parent.SetButtons(new List<ButtonParams>
            { new ButtonParams(Translator.Localization.Translate("Accept"), ButAccept, null!, null!, false, true),
              new ButtonParams(Translator.Localization.Translate("Cancel"), ButCancel, null!, null!, true, true) });

            StateHasChanged();
        }

        /// <summary>
        /// New filters start with empty strings; `ButAccept` drops them if they are still empty.
        /// </summary>
        public void AddFilter()
        {
            finalFilters.Add(new ExchangeEmailFilter("",""));
        }

        /// <summary>
        /// Removing the last filter puts a blank one back, so the list is never left empty.
        /// </summary>
        public void RemoveFilter(ExchangeEmailFilter filter)
        {
            finalFilters.Remove(filter);

            if(finalFilters.Count == 0)
            {
                finalFilters.Add(new ExchangeEmailFilter());
            }
        }

        public void FilterChangeHandle()
        {
            StateHasChanged();
        }
        /// <summary>
        /// The branch flips `isVarAcc` whatever mode value arrives, and `selectedMode` simply takes
        /// that value.
        /// </summary>
        private void updateMode(ChangeEventArgs args)
        {
            selectedMode = (string)args.Value;

            if ( isVarAcc)
            {
                
                isVarAcc = false;
                isVarAccDisabled = true;
            }
            else
            {
                // Damos valor a campos en caso de no tener uno seleccionado
                if (string.IsNullOrEmpty(varAccName)) if (secAccVarNames.Count > 0) varAccName = secAccVarNames[0];
               isVarAcc = true;
               isVarAccDisabled = false;
            }

            // The modal is refreshed as well as this component so that its contents re-render
            // after the mode change.
            Parent.Refresh();
            StateHasChanged();
        }

        /// <summary>
        /// Removes "LISTFILTER." from every filter in the stored Filters list, skipping null
        /// values, and closes with an Ok result that carries the original input; none of the edited
        /// fields are written back.
        /// </summary>
        public async Task ButCancel()
        {
            foreach (ExchangeEmailFilter filter in (List<ExchangeEmailFilter>)((ParameterTemplateCollection)Parent.InputValue)["Filters"].ParameterData)
            {
                filter.Filter = filter.Filter?.Replace("LISTFILTER.", "");
            }
            await Parent.CloseAsync(IDELibrary.Shared.Modal.Service.ModalResult.Ok(Parent.InputValue));
        }

        /// <summary>
        /// Writes the fields back to the collection, one `UpdateValue` call per parameter, then
        /// closes with an Ok result.
        /// </summary>
        public async Task ButAccept()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            // The selected workflow's variables, the workflow id and the selected activity's id
            // are passed to every `UpdateValue` call below.
            List<CompoundDataModels.Variables.VariableIde> variables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesIdeFromWorkflow(
                DataIde.DataManagementInstance.Variables);

            // Manual mode writes User, Domain and Url, writes only the password kind that is
            // selected, and clears the account variable.
            if (!isVarAcc) {
                parameters["User"].UpdateValue(user,
                    variables, DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                parameters["Domain"].UpdateValue(domain,
                    variables, DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                parameters["Url"].UpdateValue(url,
                    variables, DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                if (isSecurePass)
                {
                    parameters["SecurePassword"].UpdateValue(securePass, variables,
                        DataIde.DataManagementInstance.SelectedWorkflow.Id,
                        DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
                    // Only the local field is cleared here; the Password parameter in the
                    // collection is not updated in this branch.
                    password = null;
                }
                else
                {
                    parameters["Password"].UpdateValue(password, variables,
                        DataIde.DataManagementInstance.SelectedWorkflow.Id,
                        DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
                    // Likewise, the SecurePassword parameter is left as it is and only the local
                    // field is nulled.
                    securePass = null;
                }

                parameters["AccountVariableName"].UpdateValue(null, variables,
                    DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            }
            else
            {
                // Variable mode stores the account variable and nulls User and both password
                // parameters; Domain and Url are not updated.
                parameters["AccountVariableName"].UpdateValue(varAccName,variables,
                               DataIde.DataManagementInstance.SelectedWorkflow.Id,
                               DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                parameters["User"].UpdateValue(null, variables,
                    DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                parameters["SecurePassword"].UpdateValue(null, variables,
                    DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

                parameters["Password"].UpdateValue(null, variables,
                    DataIde.DataManagementInstance.SelectedWorkflow.Id,
                    DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);
            }

            parameters["NumberOfMessages"].UpdateValue(numberEmails, variables,
                DataIde.DataManagementInstance.SelectedWorkflow.Id,
                DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            // Filtramos los elementos vacios no necesarios
            finalFilters = finalFilters.Where(f => !string.IsNullOrEmpty(f.Filter)).ToList();

            // `Replace` removes every occurrence of the prefix, so "LISTFILTER.X" is saved as "X".
            finalFilters = finalFilters.Select(filter =>
            {
                filter.Filter = filter.Filter.Replace("LISTFILTER.", "");
                return filter;
            }).ToList();


            parameters["Filters"].UpdateValue(finalFilters, variables,
                DataIde.DataManagementInstance.SelectedWorkflow.Id,
                DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            // The output variable is handled only when a name was entered.
            if (!string.IsNullOrEmpty(variableName))
            {
                // Creamos la variable de salida y la añadimos
                List<DataModels.Variable> variablesNotIde = DataIde.DataManagementInstance.Variables.Select(v => v.Variable).ToList();
                // If the VariableName parameter is not a `ParameterTemplateVariable`, the `as`
                // cast passes null.
                createMailVariable(variablesNotIde, parameters?["VariableName"] as ParameterTemplateVariable);

                parameters["VariableName"].UpdateValue(variableName, variables,
                DataIde.DataManagementInstance.SelectedWorkflow.Id,
                DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id.Value);

            }

            await Parent.CloseAsync(IDELibrary.Shared.Modal.Service.ModalResult.Ok(parameters));



        }
        private void UpdateOutputVariableValue(object newValue)
        {
            variableName = (string)newValue;
        }

        private void UpdateNumerEmailsValue(object newValue)
        {
            numberEmails = (string)newValue;
        }
        /// <summary>
        /// Asks the service to create a variable for the VariableName parameter; when that
        /// succeeds, the new name is read back from the parameter's data.
        /// </summary>
        private async void AddVariable()
        {
            ParameterTemplateVariable FullVariableValuePM = (ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["VariableName"];
            bool variableCreated = await DataIde.AddVariableFromParameter(FullVariableValuePM);
            if (!variableCreated) return;
           
            variableName = (string)((ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["VariableName"]).ParameterData;
            
            StateHasChanged();
        }
        private void UpdateVariableName(ChangeEventArgs args)
        {
            varAccName = (string)args.Value;
            Parent.Refresh();
            StateHasChanged();
        }
        /// <summary>
        /// In variable mode, labels get the "label-disabled" class.
        /// </summary>
        private string GetLabelClass()
        {
            return isVarAcc ? "label-disabled" : "";
        }

        /// <summary>
        /// Toggles between the secure and the plain password; switching to secure with nothing
        /// chosen picks the first Password-typed variable, if there is one.
        /// </summary>
        private void ChangePass()
        {
            if (isSecurePass)
            {
                isSecurePass=false;
            }
            else
            {
                // Asignamos primer valor del dropdown si no hay ninguno seleccionado
                if (string.IsNullOrEmpty(securePass)) { if (secPassVars.Count > 0) securePass = secPassVars[0];}
                    
                isSecurePass = true;
            }
        }

        /// <summary>
        /// Tab 1 is active when the dialog opens; `GetTabButtonClass` marks only the matching tab
        /// as "active".
        /// </summary>
        private int activeTabIndex = 1;

        private void SwitchToTab(int tabNumber)
        {
            activeTabIndex = tabNumber;
        }

        private string GetTabButtonClass(int tabNumber)
        {
            return activeTabIndex == tabNumber ? "active" : "";
        }

        private void UpdateSecurePass(object newValue)
        {
            securePass = (string)newValue;
        }

        private void UpdatePasswordValue(object newValue)
        {
            password = (string)newValue;
        }

        private void UpdateDomainValue(object newValue)
        {
            domain = (string)newValue;
        }

        private void UpdateUrlValue(object newValue)
        {
            url = (string)newValue;
        }

        private void UpdateUserValue(object newValue)
        {
            user = (string)newValue;
        }

        /// <summary>
        /// This overload only stores the value, while the `ChangeEventArgs` overload also refreshes
        /// the modal and the component.
        /// </summary>
        private void UpdateVariableName(object newValue)
        {
            varAccName = (string)newValue;
        }

        /// <summary>
        /// Without a variable of that name, a list variable of type "Mail" with a null value is
        /// built, added to the given list and registered through `VariableDataManagement`; an
        /// existing one goes through `ModifyVariable` with null instead.
        /// </summary>
        private void createMailVariable(List<DataModels.Variable> variables, ParameterTemplateVariable parameter)
        {
            if (!variables.ContainsVariable(variableName))
            {
                DataModels.Variable variable_aux = new DataModels.Variable()
                {
                    Name = variableName,
                    ExpandedType = VariableTypeDefinitions.VariableTypes["Mail"],
                    Value = null,
                    IsList = true,
                    IsTable = false,
                };
                variables.AddVariable(variable_aux);

                CompoundDataModels.Variables.VariableIde variable_ide =
                    new CompoundDataModels.Variables.VariableIde(variable_aux);


                this.DataIde.VariableDataManagement.AddVariableFromParameter(
                    parameter, variable_ide);
            }
            else
            {

                variables.ModifyVariable(null, variableName);
            }
            // Both branches flag unsaved changes and reload the variables.
            this.DataIde.DataManagementInstance.HasChanges = true;
            this.DataIde.ReloadManagement.ReloadVariables();
        }

        /// <summary>
        /// Holds the SecurePassword dropdown values, refilled on each initialization.
        /// </summary>
        public List<string> listOfSP = new List<string>();

        public string variableName;
        private string varAccName;
        public string domain;
        public string url;
        public string user;
        public string securePassword;
        public string? password;
        /// <summary>
        /// The selected secure password; it is the field that `ButAccept` saves.
        /// </summary>
        private string securePass;
        private List<string> accVariables = new List<string>();
        private List<string> secAccVarNames = new List<string>();
        private List<string> secPassVars = new List<string>();
        private bool isSecurePass = false;

        /// <summary>
        /// Holds the filters being edited, each with the "LISTFILTER." prefix until Accept removes
        /// it.
        /// </summary>
        public List<ExchangeEmailFilter> finalFilters = new();
        /// <summary>
        /// Kept as a string and passed unchanged to the NumberOfMessages parameter.
        /// </summary>
        public string numberEmails;
        /// <summary>
        /// `isVarAcc` and `isVarAccDisabled` are always set to opposite values.
        /// </summary>
        public bool isVarAcc = false;
        public bool isVarAccDisabled = true;

        /// <summary>
        /// The two account modes; `selectedMode` starts as "Manual" to match `isVarAcc` being
        /// false.
        /// </summary>
        private List<string> regModesList = new List<string> { "Variable", "Manual" };

        private string selectedMode = "Manual";

    }
}
