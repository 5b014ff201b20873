/*
 * Builds the editor description of the Forward Email activity. Parameters returns eight input
 * templates, each keyed by a ForwardEmailParameters property name. Groups arranges those same keys
 * into three groups: manual SMTP entry, the account taken from a variable, and the message fields.
 * Both methods are static, keep no state and build new collections on every call.
 * ForwardEmailIde.LoadActivityParametersDefault appends both results to its EventParameters and
 * ParameterGroups. LoadValuesFromJson later looks the templates up by these same names, so each
 * key must keep matching its property name.
 */
using System.Collections.Generic;
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using DataModels;
using EmailEvents.ForwardEmail;

namespace EmailEventsIde.ForwardEmailIde
{
    /// <summary>
    /// Clase con métodos para definir los parámetros y grupos de parámetros
    /// del assistant de la actividad Forward Email.
    /// </summary>
    internal class ForwardEmailIdeParameters
    {
        /// <summary>
        /// Retorna los parámetros del IDE de la actividad Forward Email.
        /// </summary>
        /// <returns>Los parámetros del IDE de la actividad Forward Email.</returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Starts empty and is filled with a single AddRange, so every call hands the caller a
            // separate collection.
            ParameterTemplateCollection parameters = [];
            string IpRegex = @"^(?=.{1,255}$)(([a-zA-Z0-9][a-zA-Z0-9-]{0,61}[a-zA-Z0-9]\.)+[a-zA-Z]{2,}|((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))$";

            // The sixth validation argument of each template names related fields, and these links
            // are mutual. Every manual connection field names AccountVariableName,
            // AccountVariableName names all five manual fields, and Password and SecurePassword
            // name each other, so a new connection field has to be added on both sides. Only
            // SMTPHost gets the host regex. SMTPPort passes 1 and 65535, the range of TCP port
            // numbers. EmailToReply and Body pass no validation parameters.
            List<ParameterTemplate> parameters0 =
            [
                new ParameterTemplateEmbeddedVariable(nameof(ForwardEmailParameters.SMTPHost), InputTypes.Text, null, "smtp.example.com", parentEvent, new ParameterValidationParameters(isRequired: false, multiLine: false, null, [IpRegex], null, [nameof(ForwardEmailParameters.AccountVariableName)], null, null, null, null, null, null)),
                new ParameterTemplateEmbeddedVariable(nameof(ForwardEmailParameters.SMTPPort), InputTypes.Text, null, "Indique el puerto SMTP del servidor de correo", parentEvent, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(ForwardEmailParameters.AccountVariableName)], null, null, null, null, 1, 65535)),
                new ParameterTemplateEmbeddedVariable(nameof(ForwardEmailParameters.User), InputTypes.Text, null, "exampleuser@exampleserver.com", parentEvent, new ParameterValidationParameters(isRequired: false, multiLine: false,  null, ["_mail"], null, [nameof(ForwardEmailParameters.AccountVariableName)], null, null, null, null, null, null)),
                new ParameterTemplateEmbeddedVariable(nameof(ForwardEmailParameters.Password), InputTypes.Text, null, "Contraseña de la cuenta de correo", parentEvent, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(ForwardEmailParameters.AccountVariableName), nameof(ForwardEmailParameters.SecurePassword)], null, null, null, null, null, null)),
                new ParameterTemplateVariable(nameof(ForwardEmailParameters.SecurePassword), InputTypes.Dropdown, null, "Introduzca password...", "Password", parentEvent, null, false, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(ForwardEmailParameters.AccountVariableName), nameof(ForwardEmailParameters.Password)], null, null, null, null, null, null)),
                new ParameterTemplateVariable(nameof(ForwardEmailParameters.AccountVariableName), InputTypes.Dropdown, null, "Indique el nombre de la variable a la que asignar valor", "variable", "MailAccountW", ["MailAccountW", "MailAccountRW"], parentEvent, null, false, new ParameterValidationParameters(isRequired: false, multiLine: false, null, null, null, [nameof(ForwardEmailParameters.SMTPHost), nameof(ForwardEmailParameters.SMTPPort), nameof(ForwardEmailParameters.User), nameof(ForwardEmailParameters.Password), nameof(ForwardEmailParameters.SecurePassword)], null, null, null, null, null, null)),
                new ParameterTemplateVariable(nameof(ForwardEmailParameters.EmailToReply), InputTypes.Dropdown, null, "Indique el nombre de la variable de correo electrónico", "variable", "Mail", ["Mail"], parentEvent, null, false, null),
                new ParameterTemplateEmbeddedVariable(nameof(ForwardEmailParameters.Body), InputTypes.TextArea, null, "Incluya el cuerpo del correo", parentEvent, null)
            ];

            // Adds all eight templates, in the order listed above.
            parameters.AddRange(parameters0);

            return parameters;
        }

        /// <summary>
        /// Retorna los grupos de parámetros del IDE de la actividad Forward Email.
        /// </summary>
        /// <returns>Los grupos de parámetros del IDE de la actividad Forward Email.</returns>
        public static ParameterGroupCollection Groups()
        {
            // Leaves point to templates only through these nameof strings. Each of the eight keys
            // from Parameters appears in exactly one leaf below.
            ParameterGroupCollection parameterGroups = [];

            // SecurePassword is listed before Password here, the reverse of their order in
            // Parameters.
            ParameterGroup parameterGroup00 = new("Manual data entry", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.SMTPHost), "SMTP host", "Host of the SMTP server", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.SMTPPort), "SMTP port", "Port of the SMTP server", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.User), "User", "Email user", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.SecurePassword), "Secure password", "Encrypted password", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.Password), "Password", "Plain password", Advanced: true, Tooltip: true)
                ]
            };

            // Holds only the account variable, the alternative to the five manual fields above.
            ParameterGroup parameterGroup01 = new("Data entry by variable", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.AccountVariableName), "Mail Account Variable", "Mail Account Variable", Advanced: true, Tooltip: true),
                ]
            };

            // Holds the two message inputs: the mail variable to forward and the body text.
            ParameterGroup parameterGroup02 = new("Specific", expanded: true)
            {
                ParameterLeaves =
                [
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.EmailToReply), "Variable email to reply", "Variable email to reply", Advanced: true, Tooltip: true),
                    new ParameterGroupLeaf(nameof(ForwardEmailParameters.Body), "Body", "Body of the email", Advanced: true, Tooltip: true)
                ]
            };

            // The groups are added in this order: manual entry, variable entry, then the message
            // fields.
            parameterGroups.Add(parameterGroup00);
            parameterGroups.Add(parameterGroup01);
            parameterGroups.Add(parameterGroup02);
            
            return parameterGroups;
        }
    }
}
