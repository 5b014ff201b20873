/*
 * Describes the inputs of an IDE event that sets up a mail account. Parameters builds the
 * templates for the IMAP and SMTP server, the credentials and the output variable, each bound to
 * the given parent event. Groups then places those templates into an input group and an output
 * group by their string names. AdvancedEditButton renders ConfigureMailAccountAssistant as an
 * alternative editor.
 */
using CompoundDataModels.Parameters;

using DataModels.Parameters;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;

using static Translator.Translation;
using CompoundDataModels.Interfaces;

namespace EmailEventsIde.ConfigureMailAccountIde;

internal class ConfigureMailAccountIdeParameters
{

    /// <summary>
    /// Returns a new collection on every call, built from nine templates in a fixed order. Among
    /// the embedded templates, only the two port entries pass a non-null third argument, "993" for
    /// IMAP and "465" for SMTP.
    /// </summary>
    public static new ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var paramsArray = new ParameterTemplateCollection();

        //Definición de parametros
        var newParams = new List<ParameterTemplate>()
        {
            new ParameterTemplateEmbeddedVariable(
                "Action",
                DataModels.InputTypes.Selection, null, "imap.example.com",
                      parentEvent),

            new ParameterTemplateEmbeddedVariable(
                "ImapHost", DataModels.InputTypes.Selection, null, "imap.example.com",
                parentEvent),

            new ParameterTemplateEmbeddedVariable(
                "ImapPort",
                DataModels.InputTypes.Selection, "993", "Indique el puerto IMAP del servidor de correo a leer",
                parentEvent),

            new ParameterTemplateEmbeddedVariable(
                "SmtpHost", DataModels.InputTypes.Selection, null, "smtp.example.com",
                parentEvent),

            new ParameterTemplateEmbeddedVariable(
                "SmtpPort", DataModels.InputTypes.Selection, "465", "Indique el puerto SMTP del servidor de correo a enviar",
                parentEvent),

            new ParameterTemplateEmbeddedVariable(
                "Username", DataModels.InputTypes.Selection, null, "user@default.com",
                parentEvent),
            new ParameterTemplateEmbeddedVariable(
                "Password", DataModels.InputTypes.Selection, null, "Contraseña de la cuenta de correo",
                parentEvent),

             new ParameterTemplateVariable(
                "SecurePassword",
                DataModels.InputTypes.Textarea, null, "Introduzca password...", "Password",
                parentEvent),

            new ParameterTemplateVariable(
                "VariableName",
                DataModels.InputTypes.Textarea,
                null,
                "Introduzca nombre de variable",
                "Account",
                "MailAccountRW",
                new List<string>
                {
                    "MailAccountRW",
                    "MailAccountR",
                    "MailAccountW"
                },
                parentEvent,
                null,
                false,
                new ParameterValidationParameters(true))
        };

        paramsArray.AddRange(newParams);

        return paramsArray;

    }


    /// <summary>
    /// Leaves refer to templates only by their string name. The names here must stay in step with
    /// those in Parameters, since a template without a matching leaf gets no group in this layout.
    /// </summary>
    public static new ParameterGroupCollection Groups()
    {
        var thisGroupParameters = new ParameterGroupCollection();


        var inParameters = new ParameterGroup("DataEntry", false);
        inParameters.ParameterLeaves.Add(new("Action", ""));
        inParameters.ParameterLeaves.Add(new("ImapHost", ""));
        inParameters.ParameterLeaves.Add(new("ImapPort", ""));
        inParameters.ParameterLeaves.Add(new("SmtpHost", ""));
        inParameters.ParameterLeaves.Add(new("SmtpPort", ""));
        inParameters.ParameterLeaves.Add(new("Username", ""));
        inParameters.ParameterLeaves.Add(new("Password", ""));
        inParameters.ParameterLeaves.Add(new("SecurePassword", ""));

        // The second argument is true here and false for DataEntry, so the output variable is
        // handled differently from the inputs.
        var outParameters = new ParameterGroup("Out", true);
        outParameters.ParameterLeaves.Add(new("VariableName", "Variable name", null, true));

        thisGroupParameters.Add(inParameters);
        thisGroupParameters.Add(outParameters);

        return thisGroupParameters;
    }


    /// <summary>
    /// Returns a delegate and does no rendering itself. Blazor runs it later to open and close a
    /// single ConfigureMailAccountAssistant with no attributes, so the one sequence number 0 is
    /// enough.
    /// </summary>
    public static new RenderFragment AdvancedEditButton()
    {
        return builder =>
        {
            builder.OpenComponent(00, typeof(ConfigureMailAccountAssistant));
            builder.CloseComponent();
        };
    }
}
