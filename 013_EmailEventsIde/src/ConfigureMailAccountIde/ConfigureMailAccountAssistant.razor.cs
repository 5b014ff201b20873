/*
 * Edits the parameters of a mail-account step in a modal: it binds the step to a workflow variable
 * of a MailAccount type, fills username, password (typed, or taken from a Password variable), IMAP
 * and SMTP host and port, and can test those settings with MailKit. OnInitialized loads the
 * candidate variable names, fills the fields from the bound variable's stored account or else from
 * the step's saved parameters, then registers Accept and Cancel on the parent modal. The Update
 * handlers keep the fields in step with the inputs. Accept writes the fields back into the same
 * ParameterTemplateCollection, creates or updates the account variable, and closes the modal with
 * that collection. The shared action string decides which hosts are saved and tested and which
 * variable type is built.
 */
using BasicPackageCommonData;
using DataModels;
using Extensions;
using IDELibrary.Services;
using IDELibrary.Shared.InputComponents;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Security;
using static EventAuxiliaries.EventAuxiliary;
using CompoundDataModels.Parameters;
using CompoundDataModels.Variables;
using Translator;
using MailKit;
using System;

namespace EmailEventsIde.ConfigureMailAccountIde
{
    public partial class ConfigureMailAccountAssistant
    {
        [CascadingParameter] public GenericModal Parent { get; set; }
        /// <summary>
        /// One of the actionsList values; read and send are detected with case-insensitive
        /// Contains, so "Read/Send" turns on both sides.
        /// </summary>
        private string action { get; set; } = "Read";
        private string user { get; set; }
        private string password { get; set; }
        private string smtpHost { get; set; }
        private string imapHost { get; set; }
        /// <summary>
        /// Ports stay as typed text; they become ints only when testing or building the account,
        /// where empty or non-numeric text gives 0.
        /// </summary>
        private string smtpPort { get; set; }
        private string imapPort { get; set; }
        private string variableName { get; set; } = "";
        [Inject] public DataIdeService DataIde { get; set; } = default;
        private List<string> actionsList = new List<string>{ "Read", "Send", "Read/Send" };
        private bool isNewVariable = false;
        /// <summary>
        /// Copied from variableName in buttonAccept just before CreateAccountVariable, which uses
        /// it to decide between creating and updating.
        /// </summary>
        private string newVariableName = "";
        private string messageImap = null;
        private string messageSmtp = null;
        /// <summary>
        /// Cycles through one, two and three dots while a check runs, driven by the timer.
        /// </summary>
        private string checkingMessage = null;
        /// <summary>
        /// A single timer at a time: it is disposed before being replaced, after the checks finish,
        /// and on Accept.
        /// </summary>
        private System.Threading.Timer timer;
        private bool isChecking = false;
        /// <summary>
        /// Set to "error" when either check fails; reset to null at the start of each test run.
        /// </summary>
        private string messageClass;
        /// <summary>
        /// When true, the password is read from the Password variable named by securePass instead
        /// of the typed password.
        /// </summary>
        private bool isSecurePass = false;
        private List<string> secPassVars = new List<string>();
        private List<string> accVariables = new List<string>();
        private string securePass = "";
        /// <summary>
        /// Replaced with a new Guid each time the fields are reloaded from a variable
        /// (updateVariableName, AddVariable).
        /// </summary>
        private Guid refreshGuid = Guid.NewGuid();

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Llena la lista secPassVars
            secPassVars.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name == "Password")
                .Select(v => v.Variable.Name));

            // Lists MailAccount variable types but leaves out those whose type name also contains
            // "Exchange".
            accVariables.AddRange(DataIde.DataManagementInstance.Variables.Where(v => v.Variable.ExpandedType.Name.Contains("MailAccount") && !v.Variable.ExpandedType.Name.Contains("Exchange"))
                .Select(v => v.Variable).Select(n => n.Name));

            // The modal's input is cast to a ParameterTemplateCollection; this same instance is
            // edited and handed back by buttonAccept.
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            // A stored variable name wins: the individual parameters are read only when no
            // variable is bound.
            if (parameters["VariableName"] != null && parameters["VariableName"].ParameterData != null)
            {
                variableName = (string)parameters["VariableName"].ParameterData;
                VariableIde variable = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName);
                // A type other than the three cases leaves action at its default "Read".
                switch (variable.Variable.Type)
                {
                    case "MailAccountRW":
                        action = "Read/Send";
                        break;
                    case "MailAccountR":
                        action = "Read";
                        break;
                    case "MailAccountW":
                        action = "Send";
                        break;
                }
                // All six fields are copied whatever the action; ports are turned into text, e.g.
                // 993 becomes "993".
                if (variable.Variable.Value != null)
                {
                    user = ((MailAccount)variable.Variable.Value).Username;
                    password = ((MailAccount)variable.Variable.Value).Password;
                    imapHost = ((MailAccount)variable.Variable.Value).ImapHost;
                    smtpHost = ((MailAccount)variable.Variable.Value).SmtpHost;
                    imapPort = ((MailAccount)variable.Variable.Value).ImapPort.ToString();
                    smtpPort = ((MailAccount)variable.Variable.Value).SmtpPort.ToString();


                }
            }
            else
            {
                // Each field is overwritten only when its parameter holds data, so absent values
                // keep their defaults.
                if (parameters["Action"].ParameterData != null)
                {
                    action = (string)parameters["Action"].ParameterData;
                }
                // SecurePassword takes precedence: if both it and Password are stored, only the
                // secure one is used and the secure mode is switched on.
                if (parameters["SecurePassword"].ParameterData != null)
                {
                    isSecurePass = true;
                    securePass = (string)parameters["SecurePassword"].ParameterData;
                }
                else if (parameters["Password"].ParameterData != null)
                {
                    password = (string)parameters["Password"].ParameterData;
                }

                if (parameters["Username"].ParameterData != null)
                {
                    user = (string)parameters["Username"].ParameterData;
                }
                if (parameters["ImapHost"].ParameterData != null)
                {
                    imapHost = (string)parameters["ImapHost"].ParameterData;
                }
                if (parameters["ImapPort"].ParameterData != null)
                {
                    imapPort = (string)parameters["ImapPort"].ParameterData;
                }
                if (parameters["SmtpHost"].ParameterData != null)
                {
                    smtpHost = (string)parameters["SmtpHost"].ParameterData;
                }
                if (parameters["SmtpPort"].ParameterData != null)
                {
                    smtpPort = (string)parameters["SmtpPort"].ParameterData;
                }
            }

            // Buttons are set after the fields are loaded; Accept runs buttonAccept and Cancel
            // runs buttonCancel.
            Parent.SetButtons(new()
            {
                new ButtonParams(Localization.Translate("Accept"), buttonAccept),
                new ButtonParams(Localization.Translate("Cancel"), buttonCancel, null, null, true),
            });
        }

        /// <summary>
        /// Order matters: the variable name is stored and copied into newVariableName before
        /// CreateAccountVariable, which also trims user before it is written to Username below.
        /// </summary>
        private async Task buttonAccept()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            List<VariableIde> variables = DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesIdeFromWorkflow(DataIde.DataManagementInstance.Variables);

            parameters["VariableName"].ParameterData = variableName;
            newVariableName = variableName;
            CreateAccountVariable(DataIde.DataManagementInstance.Variables.Select(v => v.Variable).ToList(),
                parameters?["VariableName"] as ParameterTemplateVariable);

            parameters["Action"].ParameterData = action;
            parameters["Username"].ParameterData = user;
            // Only one of Password and SecurePassword keeps a value; the other is cleared so
            // OnInitialized later takes the matching branch.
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
            // Only the sides in the action are written; e.g. "Read" sets ImapHost and ImapPort and
            // leaves the SMTP parameters as they were.
            if (action.Contains("send", StringComparison.CurrentCultureIgnoreCase))
            {
                parameters["SmtpHost"].ParameterData = smtpHost;
                parameters["SmtpPort"].ParameterData = smtpPort;
            }
            if (action.Contains("read", StringComparison.CurrentCultureIgnoreCase))
            {
                parameters["ImapHost"].ParameterData = imapHost;
                parameters["ImapPort"].ParameterData = imapPort;
            }

            StateHasChanged();
            // Stops the checking timer so its callback no longer triggers renders after the modal
            // closes.
            timer?.Dispose();
            Parent.CloseAsync(ModalResult.Ok(parameters));
        }
        /// <summary>
        /// Closes with the incoming collection; no field edited in the form is copied into it here.
        /// </summary>
        private async Task buttonCancel()
        {
            Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
        }

        /// <summary>
        /// Runs when another account variable is chosen; the form is reloaded from that variable's
        /// type and stored account.
        /// </summary>
        private void updateVariableName(object args)
        {
            variableName = (string)args;
            VariableIde variable = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName);

            // A variable with no stored account takes only its action from the type, and every
            // field is cleared so the previous account's values do not carry over.
            if ((MailAccount)variable.Variable.Value == null)
            {
                switch (variable.Variable.Type)
                {
                    case "MailAccountRW":
                        action = "Read/Send";
                        break;
                    case "MailAccountR":
                        action = "Read";
                        break;
                    case "MailAccountW":
                        action = "Send";
                        break;
                }

                user = null;
                password = null;
                imapHost = null;
                imapPort = null;
                smtpHost = null;
                smtpPort = null;


            }
            else
            {
                user = ((MailAccount)variable.Variable.Value).Username;
                password = ((MailAccount)variable.Variable.Value).Password;

                // The side the type does not cover is nulled; e.g. MailAccountR keeps IMAP host
                // and port and clears SMTP.
                switch (variable.Variable.Type)
                {
                    case "MailAccountRW":
                        action = "Read/Send";
                        imapHost = ((MailAccount)variable.Variable.Value).ImapHost;
                        imapPort = ((MailAccount)variable.Variable.Value).ImapPort.ToString();
                        smtpHost = ((MailAccount)variable.Variable.Value).SmtpHost;
                        smtpPort = ((MailAccount)variable.Variable.Value).SmtpPort.ToString();
                        break;
                    case "MailAccountR":
                        action = "Read";
                        imapHost = ((MailAccount)variable.Variable.Value).ImapHost;
                        imapPort = ((MailAccount)variable.Variable.Value).ImapPort.ToString();
                        smtpHost = null;
                        smtpPort = null;
                        break;
                    case "MailAccountW":
                        action = "Send";
                        smtpHost = ((MailAccount)variable.Variable.Value).SmtpHost;
                        smtpPort = ((MailAccount)variable.Variable.Value).SmtpPort.ToString();
                        imapHost = null;
                        imapPort = null;
                        break;
                }
            }

            refreshGuid = Guid.NewGuid();  // Cambia el GUID
            StateHasChanged();

        }

        /// <summary>
        /// Flips between showing and hiding the new-variable input.
        /// </summary>
        private void CreateVarAccount()
        {
            if (isNewVariable)
            {
                isNewVariable = false;
            }
            else
            {
                isNewVariable = true;
            }
        }

        /// <summary>
        /// Creation is delegated to DataIde using the VariableName parameter; if it reports no
        /// variable was created, the form is left unchanged.
        /// </summary>
        private async void AddVariable()
        {
            bool variableCreated = await DataIde.AddVariableFromParameter((ParameterTemplateVariable)
                ((ParameterTemplateCollection)Parent.InputValue)["VariableName"]);

            if (!variableCreated)
            {
                return;
            }
            // The new name is read back from the parameter, and its type sets the action; the
            // fields are cleared because a fresh variable holds no account yet.
            variableName = (string)((ParameterTemplateCollection)Parent.InputValue)["VariableName"].ParameterData;
            string type = DataIde.DataManagementInstance.Variables.FirstOrDefault(var => var.Variable.Name == variableName).Variable.Type;
            List<string> types = new List<string>();
            switch (type)
            {
                case "MailAccountR":
                    action = "Read";
                    break;
                case "MailAccountW":
                    action = "Send";
                    break;
                case "MailAccountRW":
                    action = "Read/Send";
                    break;
            }

            user = null;
            password = null;
            imapHost = null;
            imapPort = null;
            smtpHost = null;
            smtpPort = null;

            refreshGuid = Guid.NewGuid();
            StateHasChanged();
        }

        /// <summary>
        /// The Update handlers store the raw input value as a string with no validation.
        /// </summary>
        private void UpdateUser(object userSelected)
        {
            user = (string)userSelected;
        }

        private void UpdatePassword(object mailPassword)
        {
            password = (string)mailPassword;
        }
        private void UpdateImapHost(object imapHostSelected)
        {
            imapHost = (string)imapHostSelected;
        }

        private void UpdateImapPort(object imapPortSelected)
        {
            imapPort = (string)imapPortSelected;
        }

        private void UpdateSmtpHost(object smtpHostSelected)
        {
            smtpHost = (string)smtpHostSelected;
        }

        private void UpdateSmtpPort(object smtpPortSelected)
        {
            smtpPort = (string)smtpPortSelected;
        }

        /// <summary>
        /// The selected value is expected to be one of actionsList.
        /// </summary>
        private void updateAction(ChangeEventArgs args)
        {
            action = (string)args.Value;
        }

        private void UpdateSecurePass(ChangeEventArgs args)
        {
            securePass = (string)args.Value;
        }

        /// <summary>
        /// dotCount goes 1, 2, 3, 1: (3 % 3) + 1 gives 1. The first tick fires at once and then
        /// every 500 ms; the callback runs off the render thread, so it goes through InvokeAsync.
        /// </summary>
        private void StartCheckingMessage()
        {
            int dotCount = 1;
            timer?.Dispose();
            timer = new System.Threading.Timer((state) =>
            {
                checkingMessage = "Checking " + new string('.', dotCount);
                dotCount = (dotCount % 3) + 1;
                InvokeAsync(StateHasChanged);
            }, null, 0, 500);
        }

        /// <summary>
        /// Lets the markup trigger the test run without awaiting it.
        /// </summary>
        private async void TestConnection()
        {
            await TestFunction();
        }

        private async Task TestFunction()
        {

            // Clears earlier results so only this run's messages are shown.
            messageImap = null;
            messageSmtp = null;
            messageClass = null;
            isChecking = true;

            // For "Read/Send" IMAP is tested first, then SMTP; each test restarts the checking
            // timer.
            if (action.Contains("read", StringComparison.CurrentCultureIgnoreCase))
            {
                await TestImap();
            }

            if (action.Contains("send", StringComparison.CurrentCultureIgnoreCase))
            {
                await TestSmtp();
            }

            isChecking = false;

            timer?.Dispose();
            StateHasChanged();
        }

        // the password the check logs in with: the secure password's variable decrypted, or the typed one;
        // false when the workflow has no such variable
        private bool TryGetPassword(out string pass)
        {
            // Starts with the typed password, which is what the non-secure path returns.
            pass = password;
            if (!isSecurePass)
                return true;

            VariableIde var = DataIde.DataManagementInstance.Variables.Where(v => v.Variable.Name == securePass)
            .FirstOrDefault();
            if (var == null)
                return false;

            // The Password variable's value is kept encrypted and decrypted here before use.
            pass = Extensions.StringExtensions.Decrypt((string)var.Variable.Value);
            return true;
        }

        public async Task TestSmtp()
        {
            // E.g. "587" gives 587; null, empty or "abc" gives 0.
            int _smtpPort = int.TryParse(smtpPort, out int nullPort) ? nullPort : 0;
            // A missing password variable is reported without starting the timer or connecting.
            if (!TryGetPassword(out string pass))
            {
                messageSmtp = "SMTP: No se encontró la variable de contraseña segura.";
                messageClass = "error";
                return;
            }

            StartCheckingMessage();

            try
            {
                using var client = new SmtpClient();
                // Connects with StartTls, logs in, then disconnects; any exception's message
                // becomes the SMTP result prefixed with "SMTP: ".
                client.Connect(smtpHost, _smtpPort, SecureSocketOptions.StartTls);
                client.Authenticate(user, pass);
                client.Disconnect(true);
                messageSmtp = "SMTP: La configuración SMTP es válida. Conexión exitosa.";
            }
            catch (Exception ex)
            {
                messageSmtp = "SMTP: " + ex.Message;
                messageClass = "error";
            }
        }

        public async Task TestImap()
        {
            // Port text is parsed the same way as in TestSmtp, with 0 for bad input.
            int _imapPort = int.TryParse(imapPort, out int nullPort) ? nullPort : 0;
            if (!TryGetPassword(out string pass))
            {
                messageImap = "IMAP: No se encontró la variable de contraseña segura.";
                messageClass = "error";
                return;
            }

            StartCheckingMessage();

            using (var client = new ImapClient())
            {
                try
                {
                    using (var imapClient = new ImapClient())
                    {
                        // Uses SslOnConnect, so TLS starts immediately on connect, as on port 993.
                        await imapClient.ConnectAsync(imapHost, _imapPort, SecureSocketOptions.SslOnConnect);
                        // A missing user or password is raised as an AuthenticationException so
                        // the catch below reports it like any other failure.
                        if (user != null && pass != null)
                        {
                            await imapClient.AuthenticateAsync(user, pass);
                        }
                        else
                        {
                            throw new AuthenticationException("Se requieren usuario y contraseña.");
                        }
                        messageImap = "IMAP: La configuración IMAP es válida. Conexión exitosa.";

                    }
                }

                catch (Exception ex)
                {
                    messageImap = "IMAP: " + ex.Message;
                    messageClass = "error";
                }
            }
        }

        /// <summary>
        /// Toggles secure mode; when turning it on with no variable chosen, it preselects the first
        /// Password variable if one exists, otherwise securePass stays empty.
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
                    if (secPassVars.Count > 0)
                        securePass = secPassVars[0];
                }
                isSecurePass = true;
            }
        }

        /// <summary>
        /// Maps the action to a type name; any other action value falls back to MailAccountRW.
        /// </summary>
        private void CreateAccountVariable(List<Variable> variables, ParameterTemplateVariable parameter)
        {
            string actionType = "MailAccountRW";

            switch (action.ToLower())
            {
                case "read":
                    actionType = "MailAccountR";
                    break;
                case "send":
                    actionType = "MailAccountW";
                    break;
                case "read/send":
                    actionType = "MailAccountRW";
                    break;
            }

            int _smtpPort;
            // Empty ports give 0; for non-numeric text TryParse also leaves 0.
            if (string.IsNullOrEmpty(smtpPort))
            { _smtpPort = 0; }
            else
            {
                int.TryParse(smtpPort, out _smtpPort);
            }
            int _imapPort;
            if (string.IsNullOrEmpty(imapPort))
            { _imapPort = 0; }
            else
            {
                int.TryParse(imapPort, out _imapPort);
            }

            if (!string.IsNullOrEmpty(user))
            {
                // Trims user in place, so the trimmed value is what buttonAccept writes to
                // Username afterwards.
                user = user.TrimEnd().TrimStart();
            }

            // The account holds both hosts and ports whatever the action; unused sides keep
            // whatever the fields contain.
            MailAccount mailAccount = new MailAccount(smtpHost, imapHost, _smtpPort, _imapPort, user, password);

            // A new variable is added to the list and also linked to the step's parameter through
            // VariableDataManagement.
            if (!variables.ContainsVariable(newVariableName))
            {
                Variable var = new Variable()
                {
                    Name = newVariableName,
                    ExpandedType = GlobalVariables.Globals.VariableTypes[actionType],
                    Value = mailAccount,
                    IsList = false,
                    IsTable = false
                };
                variables.AddVariable(var);
                VariableIde varIde = new VariableIde(var);
                DataIde.VariableDataManagement.AddVariableFromParameter(parameter, varIde);
            }
            else
            {
                // The existing variable is found by variableName, which buttonAccept makes equal
                // to newVariableName.
                Variable existingVariable = variables.GetVariable(variableName);

                // When the action no longer matches the stored type, e.g. Read changed to
                // Read/Send, the expanded type is replaced before the value.
                if (existingVariable.ExpandedType.Name != actionType)
                {
                    VariableType varType = new VariableType(actionType, "BasicPackage", false, false, true,
                        null, typeof(MailAccount), false);

                    variables.ModifyVariableExpandedType(variableName, varType);
                }
                variables.ModifyVariable(mailAccount, variableName);

            }
            // Marks the data as changed and reloads variables so other parts of the IDE see the
            // new or updated account.
            DataIde.DataManagementInstance.HasChanges = true;
            DataIde.ReloadManagement.ReloadVariables();


        }
    }
}
