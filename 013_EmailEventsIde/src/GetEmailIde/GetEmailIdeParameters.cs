/*
 * Describes the editor inputs for the Get Email activity. Parameters returns nine templates keyed
 * by GetEmailParameters property names, and Groups puts each of those keys into one of four
 * groups. AdvancedEditButton returns a Blazor fragment that renders the GetEmailAssistant
 * component. The connection fields follow the Forward Email pattern: manual IMAP host, port, user
 * and password entries are cross-referenced with an account variable. The remaining fields cover
 * search filters, the number of emails and the output variable. All members are static, keep no
 * state and build new objects on each call.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using DataModels;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using EmailEvents.GetEmail;

namespace EmailEventsIde.GetEmailIde
{
    /// <summary>
    /// Declared public and static, so it cannot be instantiated. Its members are called directly on
    /// the type.
    /// </summary>
    public static class GetEmailIdeParameters
    {
        /// <summary>
        /// Retorna los parámetros del IDE de la actividad Get Email.
        /// </summary>
        /// <returns>Los parámetros del IDE de la actividad Get Email.</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Starts empty, and every call returns a new collection that holds the nine templates
            // below.
            ParameterTemplateCollection parameters = [];

            // The sixth argument links fields as in Forward Email: the manual fields name
            // AccountVariableName, and Password and SecurePassword name each other. IMAPHost and
            // AccountVariableName also pass the pair AccountVariableName and IMAPHost in the ninth
            // position. IMAPPort and User pass IMAPHost in the eighth. No host regex or port
            // bounds are set here. Filters is a plain ParameterTemplate that starts as an empty
            // EmailFilter list. NumberEmails defaults to "1", and it and VariableName are the only
            // required fields.
            List<ParameterTemplate> parameters0 =
            [
                new ParameterTemplateEmbeddedVariable(nameof(GetEmailParameters.IMAPHost), InputTypes.Text, null, "imap.example.com", parentEvent,new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.AccountVariableName)], null, null, [nameof(GetEmailParameters.AccountVariableName), nameof(GetEmailParameters.IMAPHost)], null, null, null)),
                new ParameterTemplateEmbeddedVariable(nameof(GetEmailParameters.IMAPPort), InputTypes.Text, null, "Indique el puerto IMAP del servidor de correo a leer", parentEvent,new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.AccountVariableName)], null, [nameof(GetEmailParameters.IMAPHost)], null, null, null, null)),
                new ParameterTemplateEmbeddedVariable(nameof(GetEmailParameters.User), InputTypes.Text, null, "user@default.com", parentEvent,new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.AccountVariableName)], null, [nameof(GetEmailParameters.IMAPHost)], null, null, null, null)),
                new ParameterTemplateVariable(nameof(GetEmailParameters.SecurePassword), InputTypes.Dropdown, null, "Introduzca password...", "Password", parentEvent, null, false, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.AccountVariableName), nameof(GetEmailParameters.Password)], null, null, null, null, null, null)),
                new ParameterTemplateEmbeddedVariable(nameof(GetEmailParameters.Password), InputTypes.Text, null, "Contraseña de la cuenta de correo", parentEvent,new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.AccountVariableName), nameof(GetEmailParameters.SecurePassword)], null, null, null, null, null, null)),
                new ParameterTemplateVariable(nameof(GetEmailParameters.AccountVariableName), InputTypes.Dropdown, null,"Indique el nombre de la variable a la que asignar valor", "variable", "MailAccountR", ["MailAccountR", "MailAccountRW"], parentEvent,null, false, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(GetEmailParameters.IMAPHost), nameof(GetEmailParameters.IMAPPort), nameof(GetEmailParameters.User), nameof(GetEmailParameters.Password), nameof(GetEmailParameters.SecurePassword)], null, null, [nameof(GetEmailParameters.AccountVariableName), nameof(GetEmailParameters.IMAPHost)], null, null, null)),
                new ParameterTemplate(nameof(GetEmailParameters.Filters), InputTypes.Filter, new List<EmailFilter>(), null, true),
                new ParameterTemplateEmbeddedVariable(nameof(GetEmailParameters.NumberEmails), InputTypes.Text, "1", null, parentEvent,new ParameterValidationParameters(isRequired: true, multiLine: false, null, null, null, null, null, null, null, null, null, null)),
                new ParameterTemplateVariable(nameof(GetEmailParameters.VariableName), InputTypes.Dropdown, null,"Introduzca nombre de variable", "Mail", parentEvent,null,true, new ParameterValidationParameters(isRequired: true, multiLine: false, null, null, null, null, null, null, null, null, null, null))
            ];

            // Adds the nine templates in the order listed above.
            parameters.AddRange(parameters0);

            return parameters;
        }

        /// <summary>
        /// Retorna los grupos de parámetros del IDE de la actividad Get Email.
        /// </summary>
        /// <returns>Los grupos de parámetros del IDE de la actividad Get Email.</returns>
        public static ParameterGroupCollection Groups()
        {
            // Each of the nine keys from Parameters appears in exactly one leaf across the four
            // groups below.
            ParameterGroupCollection parameterGroups = [];

            // Holds the five manual IMAP connection fields. The order here matches the order in
            // Parameters.
            ParameterGroup parameterGroup00 = new("Manual data entry", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(GetEmailParameters.IMAPHost), "IMAP host", "Host of the IMAP server", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(GetEmailParameters.IMAPPort), "IMAP port", "Port of the IMAP server", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(GetEmailParameters.User), "User", "Email user", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(GetEmailParameters.SecurePassword), "Secure password", "Encrypted password", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(GetEmailParameters.Password), "Password", "Plain password", Advanced: true, Tooltip: true)
                ]
            };

            // Holds only the account variable, the alternative to the manual connection fields.
            ParameterGroup parameterGroup01 = new("Data entry by variable", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(GetEmailParameters.AccountVariableName), "Mail Account Variable", "Mail Account Variable", Advanced: true, Tooltip: true)
                ]
            };

            // The Filters leaf passes a null description and false for Advanced by position. Every
            // other leaf uses a text description and Advanced: true.
            ParameterGroup parameterGroup02 = new("Search Settings", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(GetEmailParameters.Filters), "Filters", null, false, Tooltip: true),
                    new ParameterGroupLeaf(nameof(GetEmailParameters.NumberEmails), "Number Emails", "Number of emails", Advanced: true, Tooltip: true)
                ]
            };

            // Holds the variable named in VariableName, which is required in Parameters.
            ParameterGroup parameterGroup03 = new("Out", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(GetEmailParameters.VariableName), "Variable name", "Name of the variable", Advanced: true, Tooltip: true)
                ]
            };

            // The four groups are added in this order: manual entry, variable entry, search
            // settings, output.
            parameterGroups.Add(parameterGroup00);
            parameterGroups.Add(parameterGroup01);
            parameterGroups.Add(parameterGroup02);
            parameterGroups.Add(parameterGroup03);

            return parameterGroups;
        }

        /// <summary>
        /// Returns a render delegate instead of a component instance. Blazor calls it with its
        /// RenderTreeBuilder each time the fragment renders.
        /// </summary>
        public static RenderFragment AdvancedEditButton() => builder =>
        {
            // The only frame in this fragment, so a fixed sequence number of 0 is enough. No
            // attributes are set, so GetEmailAssistant receives no parameters from here.
            builder.OpenComponent(0, typeof(GetEmailAssistant));
            // Must pair with the OpenComponent call above to close the component frame.
            builder.CloseComponent();
        };
    }
}
