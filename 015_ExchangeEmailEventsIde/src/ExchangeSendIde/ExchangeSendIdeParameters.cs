/*
 * Builds the designer's input form for sending mail through an Exchange account. Parameters turns
 * a fixed list of parameter templates, each bound to the event passed in, into a
 * ParameterTemplateCollection. Groups arranges those same parameters into three display groups.
 * The two methods share no state and meet only through parameter name strings, so every name used
 * in Groups or in a ParentVariabilityList entry has to match a parameterName created in
 * Parameters. Both methods build new collections on every call, so one event's templates are never
 * shared with another.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;


namespace ExchangeEmailEventsIde.ExchangeSendIde
{
    /// <summary>
    /// Static helper with no fields; the event being configured is passed into Parameters rather
    /// than stored here.
    /// </summary>
    public class ExchangeSendIdeParameters
    {
        /// <summary>
        /// Returns the templates in list order: the account fields User, Domain, Url,
        /// SecurePassword, Password and ExchangeAccount, then the message fields To, Subject, Body,
        /// AttachmentPath, CcList and CcoList. Every template except AttachmentPath receives
        /// parentEvent.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            string _mail = @"[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            // The collection is filled in a single step from the finished list below, so the
            // templates keep their list order.
            ParameterTemplateCollection eventParameters = new ParameterTemplateCollection();
            // The account fields list "ExchangeAccount" in their ParentVariabilityList. The
            // ExchangeAccount template lists itself together with User, Domain, Password and
            // SecurePassword, so manual entry and entry by variable are tied together only through
            // these strings. To, Subject and AttachmentPath set CanManageList. CcList and CcoList
            // pass a DropDownItem with haveChilds and leafSelectable both false, plus a "String"
            // type list. SecurePassword, Password, ExchangeAccount and AttachmentPath are created
            // with canBeVariable false.
            List<ParameterTemplate> eventParameterCollection = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(
                    name:"User",
                    inputType:InputTypes.Text,
                    defaultValue: null,"exampleuser@exampleserver.com",
                    parentEvent,
                    new ParameterValidationParameters
                    {
                        ValidationRegexList = new List<string>{"_mail"},
                        ParentVariabilityList = new List<string>{"ExchangeAccount"}
                    }
                ),
                new ParameterTemplateEmbeddedVariable(
                    name:"Domain",
                    inputType:InputTypes.Text,
                    defaultValue: null,
                    placeholder:"domain.com",
                    parentEvent,
                    new ParameterValidationParameters
                    {
                        ValidationRegexList = new List<string>{_mail},
                        ParentVariabilityList = new List<string>{"ExchangeAccount"}
                    }
                ),
                new ParameterTemplateEmbeddedVariable(
                    name:"Url",
                    inputType:InputTypes.Text,
                    defaultValue: null,
                    placeholder:"",
                    parentEvent,
                    new ParameterValidationParameters
                    {
                        ValidationRegexList = new List<string>{_mail},
                        ParentVariabilityList = new List<string>{"ExchangeAccount"}
                    }
                ),
                new ParameterTemplateVariable(
                    name: "SecurePassword",
                    InputTypes.BasicDropDownList,
                    defaultValue: null,
                    placeholder: "Introduzca password...",
                    variableType: "Password",
                    parentEvent,
                    dropDownItem: null,
                    canBeVariable: false,
                    new ParameterValidationParameters{ ParentVariabilityList = new List<string>{ "ExchangeAccount" } }
                    ),
                new ParameterTemplateVariable(
                    name: "Password",
                    InputTypes.BasicDropDownList,
                    defaultValue: null,
                    placeholder: "Introduzca la contraseña de la cuenta de correo",
                    variableType: "String",
                    parentEvent,
                    dropDownItem: null,
                    canBeVariable: false,
                    new ParameterValidationParameters{ ParentVariabilityList = new List<string>{ "ExchangeAccount" } }
                    ),
                new ParameterTemplateVariable(
                    name: "ExchangeAccount",
                    InputTypes.BasicDropDownList,
                    defaultValue: null,
                    placeholder: "Introduzca nombre de variable",
                    tooltip: "ExchangeAccount",
                    "ExchangeMailAccount",
                    variableTypes: new List<string>{ "ExchangeMailAccount" },
                    parentEvent,
                    dropDownItem: null,
                    canBeVariable: false,
                    new ParameterValidationParameters { ParentVariabilityList = new List<string> { "ExchangeAccount", "User", "Domain", "Password", "SecurePassword" } }
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name:"To",
                    inputType:InputTypes.Text,
                    defaultValue: null,
                    placeholder:"Introduzca la dirección de correo del destinatario",
                    parentEvent,
                    new ParameterValidationParameters
                    {
                        CanManageList = true,
                        ValidationRegexList = new List<string>{"_mail"},
                    }
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name:"Subject",
                    inputType:InputTypes.Text,
                    defaultValue: null,
                    placeholder:"Indique el asunto del correo",
                    parentEvent,
                    new ParameterValidationParameters
                    {
                        CanManageList = true,
                    }
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name:"Body",
                    inputType:InputTypes.TextArea,
                    defaultValue: null,
                    placeholder:"Incluya el cuerpo del correo",
                    parentEvent
                    ),
                new ParameterTemplate(
                    name:"AttachmentPath",
                    inputType:InputTypes.WinExplorer,
                    defaultValue: new WinExplorerType(false, false,"All Files (*.*)|*.*","c:\\users",new List<string>(),true),
                    placeholder:"Seleccione fichero/s...",
                    canBeVariable:false,
                    function: null,
                    dropDownItem: null,
                    validationParameters: new ParameterValidationParameters
                    {
                        CanManageList = true,
                        ValidationRegexList =new List<string>{"_filePath"}
                    }),
                 new ParameterTemplateVariable(
                    name:"CcList",
                    InputTypes.BasicDropDownList,
                    defaultValue: null,
                    placeholder: null,
                    false,
                    null,
                    null,
                    new DropDownItem(haveChilds:false,leafSelectable:false),
                    null,
                    "String",
                    new List<string>{ "String" },
                    parentEvent,
                    true,
                    null)
                    ,
                 new ParameterTemplateVariable(
                    name:"CcoList",
                    InputTypes.BasicDropDownList,
                    defaultValue: null,
                    placeholder: null,
                    false,
                    null,
                    null,
                    new DropDownItem(haveChilds:false,leafSelectable:false),
                    null,
                    "String",
                    new List<string>{ "String" },
                    parentEvent,
                    true,
                    null)
            };
            // Templates are added only after the whole list has been built, so if any constructor
            // throws, no partly filled collection is returned.
            eventParameters.AddRange(eventParameterCollection);
            return eventParameters;
        }

        /// <summary>
        /// Builds the three groups without needing an event, because leaves refer to parameters
        /// only by name. The first argument of each ParameterGroupLeaf is a parameterName from
        /// Parameters, followed by display text and an optional description.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupsCollection = new ParameterGroupCollection();

            // Account fields typed in directly. These leaves must stay in step with the account
            // names created in Parameters.
            ParameterGroup groupEssentialParameters = new ParameterGroup("Manual data entry", true);
            groupEssentialParameters.ParameterLeaves.Add(new ParameterGroupLeaf("User", "User"));
            groupEssentialParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Domain", "Domain"));
            groupEssentialParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Url", "Url"));
            groupEssentialParameters.ParameterLeaves.Add(new ParameterGroupLeaf("SecurePassword", "Secure password", "Encrypted password"));
            groupEssentialParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Password", "Password", "Plain password"));

            // Alternative to manual entry: the whole account is supplied as one ExchangeAccount
            // value. Parameters creates that template with an "ExchangeMailAccount" type entry.
            ParameterGroup groupDataEntryByVariable = new ParameterGroup("Data entry by variable", true);
            groupDataEntryByVariable.ParameterLeaves.Add(new ParameterGroupLeaf("ExchangeAccount", "Exchange account", "Variable holding the Exchange mail account"));

            // Every template from Parameters that is not an account field is placed here. A new
            // message parameter needs a leaf added in this group to appear in any group.
            ParameterGroup groupOptionalParameters = new ParameterGroup("Options", true);
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("To", "To"));
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Subject", "Subject", "Subject of the email"));
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Body", "Body", "Body of the email"));
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("AttachmentPath", "Attachment Path", "Attachment Path"));
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("CcList", "Cc List", "CC List"));
            groupOptionalParameters.ParameterLeaves.Add(new ParameterGroupLeaf("CcoList", "Cco List", "CCO List"));



            // The collection holds the groups in the order they are added: manual entry, entry by
            // variable, then options.
            parameterGroupsCollection.Add(groupEssentialParameters);
            parameterGroupsCollection.Add(groupDataEntryByVariable);
            parameterGroupsCollection.Add(groupOptionalParameters);

            return parameterGroupsCollection;
        }
    }
}
