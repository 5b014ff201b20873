/*
 * Static factory for the ReplyEmail inputs and their editor layout. The SMTP settings can be typed
 * one by one or taken from a mail account variable. Each manual field lists AccountVariableName as
 * a sibling, and AccountVariableName lists all five manual fields back. The two passwords also
 * name each other. Groups then splits the inputs into manual entry, entry by variable, and the
 * reply-specific fields, referring to each by its template name.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using DataModels;

namespace EmailEventsIde.ReplyEmailIde
{
    public class ReplyEmailIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            string ipPattern =
            @"^(?=.{1,255}$)(([a-zA-Z0-9][a-zA-Z0-9-]{0,61}[a-zA-Z0-9]\.)+[a-zA-Z]{2,}|((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))$";


            // Template order here differs from the display order in Groups: for example, Password
            // comes before SecurePassword here but after it in the group.
            List<ParameterTemplate> parametersToCreate = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable("SMTPHost", InputTypes.Text, null, "smtp.example.com", parentEvent, new(suffixes: new List<string>{ ipPattern }, siblingParameters: new() {"AccountVariableName"})),
                new ParameterTemplateEmbeddedVariable("SMTPPort", InputTypes.Text, null, "Indique el puerto SMTP del servidor de correo",parentEvent,new ( minValue: 1, maxValue: 65535, siblingParameters: new List<string>{ "AccountVariableName" })),
                new ParameterTemplateEmbeddedVariable("User", InputTypes.Text, null, "exampleuser@exampleserver.com",parentEvent,new(suffixes: new List<string>{ "_mail" }, siblingParameters: new() {"AccountVariableName"})),
                new ParameterTemplateEmbeddedVariable("Password", InputTypes.Text, null, "Contraseña de la cuenta de correo", parentEvent,new(siblingParameters:new List<string>{"AccountVariableName", "SecurePassword"})),
                new ParameterTemplateVariable("SecurePassword", InputTypes.DropDown, null, "Introduzca password...", "Password",parentEvent, null, false, new(siblingParameters:new List<string>{"AccountVariableName", "Password"})),
                new ParameterTemplateVariable("AccountVariableName",InputTypes.DropDown, null, "Indique el nombre de la variable a la que asignar valor","variable", "MailAccountW",new List<string>{"MailAccountW","MailAccountRW"},parentEvent, null, false,new(siblingParameters: new(){ "SMTPHost","SMTPPort","User","Password","SecurePassword"})),
                new ParameterTemplateVariable("EmailToReply",InputTypes.DropDown, null, "Indique el nombre de la variable de correo electrónico","variable","Mail",new List<string>() {"Mail"},parentEvent, null, false),
                new ParameterTemplateEmbeddedVariable("FromName",InputTypes.Text, null, "Indique el nombre del emisor que se mostrará en el correo",parentEvent),
                new ParameterTemplateEmbeddedVariable("Body", InputTypes.TextArea, null, "Incluya el cuerpo del correo", parentEvent),
                new("AttachmentPath", InputTypes.WinFileExplorer, new WinExplorerType(false, false, "All Files (*.*)|*.*", @"c:\users", new List<string>(), true), "Seleccione fichero/s...",false, null, null, null, new (true, false, null, new List<string>{ "_filePath" }))
            };

            parameters.AddRange(parametersToCreate);

            return parameters;
        }

        /// <summary>
        /// Builds three groups: SMTP fields entered by hand, the mail account variable, and the
        /// reply content with its attachment path.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup parameterGroup1 = new("Manual data entry", true);

            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("SMTPHost", "SMTP host", "Host of the SMTP server", true, true));
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("SMTPPort", "SMTP port", "Port of the SMTP server", true, true));
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("User", "User", "Email user", true, true));
            // SecurePassword is listed before Password here, so it appears first in the editor
            // even though it is created second.
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("SecurePassword", "Secure password", "Encrypted password", true, true));
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("Password", "Password", "Plain password", true, true));

            ParameterGroup parameterGroup2 = new("Data entry by variable", true);

            parameterGroup2.ParameterLeaves.Add(new ParameterGroupLeaf("AccountVariableName", "Mail Account Variable", "Mail Account Variable", true, true));

            ParameterGroup parameterGroup3 = new("Specific", true);

            parameterGroup3.ParameterLeaves.Add(new ParameterGroupLeaf("EmailToReply", "Variable email to reply", "Variable email to reply", true, true));
            parameterGroup3.ParameterLeaves.Add(new ParameterGroupLeaf("FromName", "Sent from", "From", true, true));
            parameterGroup3.ParameterLeaves.Add(new ParameterGroupLeaf("Body", "Body", "Body of the email", true, true));
            parameterGroup3.ParameterLeaves.Add(new ParameterGroupLeaf("AttachmentPath", "Attachment Path", "Attachment Path", true, true));

            // The groups are added in this order, which is the order they appear in.
            groups.Add(parameterGroup1);
            groups.Add(parameterGroup2);
            groups.Add(parameterGroup3);

            return groups;
        }
    }
}
