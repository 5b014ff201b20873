/*
 * Builds the editor parameters and their grouping for the send-email activity. Parameters creates
 * thirteen templates bound to the given parent event, each with its input type, placeholder and
 * options. Groups places each of those thirteen names in exactly one of three groups: manual
 * server settings, an account variable and the message fields. Both methods build new collections
 * on every call. SendEmailIde adds the results to its own collections and then looks the entries
 * up by these names.
 */
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

namespace EmailEventsIde.SendEmailIde
{
    public static class SendEmailIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            string hostRegex = @"^(?=.{1,255}$)(([a-zA-Z0-9][a-zA-Z0-9-]{0,61}[a-zA-Z0-9]\.)+[a-zA-Z]{2,}|((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))$";

            // The EventsNotIncluded lists are mirrored: AccountVariableName names SmtpHost,
            // SmtpPort, Username, Password and SecurePassword, each of those names
            // AccountVariableName, and Password and SecurePassword name each other. SmtpPort is
            // bounded from 1 to 65535. To, Subject and AttachmentPath are the only templates that
            // set IsMandatory. AccountVariableName lists MailAccountW and MailAccountRW.
            // AttachmentPath starts with an empty path list inside its WinExplorerType, which is
            // the list that SendEmailIde saves and restores.
            return new ParameterTemplateCollection
            {
                new ParameterTemplateEmbeddedVariable("SmtpHost", DataModels.InputTypes.TextBox,null, 
                    "smtp.example.com", parentEvent, 
                    new() {
                        Suffixes = new() { hostRegex },
                        EventsNotIncluded = new() { "AccountVariableName" },
                    }),

                new ParameterTemplateEmbeddedVariable("SmtpPort", DataModels.InputTypes.TextBox, null,
                    "Indique el puerto SMTP del servidor de correo", parentEvent,
                    new() {
                        MinValue = 1,
                        MaxValue = 65535,
                        EventsNotIncluded = new() { "AccountVariableName" },
                    }),

                new ParameterTemplateEmbeddedVariable("Username", DataModels.InputTypes.TextBox,null,
                    "exampleuser@exampleserver.com", parentEvent,
                    new() {
                        Suffixes=new() { "_mail" },
                        EventsNotIncluded = new() { "AccountVariableName" },
                    }),

                new ParameterTemplateEmbeddedVariable("Password", DataModels.InputTypes.TextBox,
                    null, "Contraseña de la cuenta de correo", parentEvent,
                    new() {
                        EventsNotIncluded = new() { "AccountVariableName", "SecurePassword" },
                    }),


                new ParameterTemplateVariable("SecurePassword", DataModels.InputTypes.PasswordBox, null,
                    "Introduzca password...","Password", parentEvent, null, false,
                    new() {
                        EventsNotIncluded = new() { "AccountVariableName", "Password" },
                    }),

                new ParameterTemplateVariable("AccountVariableName", DataModels.InputTypes.PasswordBox, null,
                    "Indique el nombre de la variable a la que asignar valor",
                    "variable", "MailAccountW",  new() { "MailAccountW", "MailAccountRW" },
                    parentEvent, null, false,
                    new() {
                        EventsNotIncluded = new() { "SmtpHost", "SmtpPort","Username","Password", "SecurePassword" },
                    }),

                // To
                new ParameterTemplateEmbeddedVariable(
                    "To", DataModels.InputTypes.TextBox, null,
                    "Introduzca la dirección de correo del destinatario", parentEvent,
                    new(){ IsMandatory = true, Suffixes=new() { "_mail" }}
                ), 
    
                // FromName
                new ParameterTemplateEmbeddedVariable(
                    "FromName", DataModels.InputTypes.TextBox, null,
                    "Indique el nombre del emisor que se mostrará en el correo", parentEvent,
                    null
                ),

                // Subject 
                new ParameterTemplateEmbeddedVariable(
                    "Subject",
                    DataModels.InputTypes.TextBox, null,
                    "Indique el nombre del emisor que se mostrará en el correo", parentEvent,
                    new() {
                        IsMandatory = true
                    }
                ),
 
                // Body
                new ParameterTemplateEmbeddedVariable(
                    "Body", DataModels.InputTypes.Multiline, null,
                    "Incluya el cuerpo del correo", parentEvent, null
                ),

                // CcList
                new ParameterTemplateVariable(
                    "CcList", DataModels.InputTypes.PasswordBox, null,
                    null, false, null,
                    null,
                    new(false, false),
                    "String",
                    "String",
                    new() {"String"},
                    parentEvent,
                    true, null
                ),

                new ParameterTemplateVariable(
                    "CcoList", DataModels.InputTypes.PasswordBox, null,
                    null, false, null,
                    null,
                    new(false, false),
                    "String",
                    "String",
                    new() {"String"},
                    parentEvent,
                    true, null
                ),

                // AttachmentPath
                new ParameterTemplate(
                    "AttachmentPath",
                    DataModels.InputTypes.WinFileExplorer,
                    new DataModels.WinExplorerType(false, false, "All Files (*.*)|*.*", "c:\\users", new List<string>(), true),
                    "Seleccione fichero/s...", false, null, null,
                    null,
                    new() {
                        IsMandatory = true,
                        Suffixes=new() { "_filePath" },
                    }),
            };
        }
        /// <summary>
        /// The three groups together cover every name from Parameters exactly once, and none of
        /// them is named "Common", the group that SendEmailIde filters against.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            // The ParameterLeaves initializers add to the existing collection instead of assigning
            // a new one, so ParameterLeaves must be non-null once a group is constructed.
            return new ParameterGroupCollection()
            {
                new ParameterGroup("Manual data entry", true)
                {
                    // Each leaf gives a parameter name that matches a template from Parameters,
                    // then a label, a description and two true flags. In this group SecurePassword
                    // comes before Password, the reverse of their order in Parameters.
                    ParameterLeaves =
                    {
                        new("SmtpHost", "SMTP host", "Host of the SMTP server", true, true),
                        new("SmtpPort", "SMTP port", "Port of the SMTP server", true, true),
                        new("Username", "User", "Email user", true, true),
                        new("SecurePassword", "Secure password", "Encrypted password", true, true),
                        new("Password", "Password", "Plain password", true, true),

                    }
                },

                new ParameterGroup("Data entry by variable", true)
                {
                    ParameterLeaves =
                    {
                        new("AccountVariableName", "Mail Account Variable", "Mail Account Variable", true, true),
                    }
                },

                new ParameterGroup("Specific", true)
                {
                    ParameterLeaves =
                    {
                        new("To", "To", "To", true, true),
                        new("FromName", "Sent from", "From", true, true),
                        new("Subject", "Subject", "Subject of the email", true, true),
                        new("Body", "Body", "Body of the email", true, true),
                        new("AttachmentPath", "Attachment Path", "Attachment Path", true, true),
                        new("CcList", "Cc List", "CC List", true, true),
                        new("CcoList", "Cco List", "CCO List", true, true),
                    }
                },
            };
        }
    }
}
