/*
 * Splits an Exchange EmailMessage held in a variable into separate output variables for sender,
 * To, CC, BCC, subject, attachment names and body. The constructor copies the source activity's
 * properties onto this instance and parses its JSON parameters. RunExchangeExtractFromMail then
 * loads the message from the server and writes one variable for each non-empty output name.
 * CreateVariable and CreateListVariable overwrite an existing variable or add a new internal
 * String one.
 */
using BasicPackageCommonData;
using DataModels;
using ExchangeEmailEvents.ExchangeExtractFromMail;
using Exceptions;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using Parser;
using Translator;

namespace ExchangeEmailEvents.ExchangeExtractFromMail
{
    public class ExchangeExtractFromMailActivity : BaseActivity
    {
        /// <summary>
        /// Resolved once in the constructor; every run reads the mail variable name and the output
        /// names from here.
        /// </summary>
        ExchangeExtractFromMailParameters _parameters;

        public ExchangeExtractFromMailActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the source activity onto this instance by name, which
            // fills ActivityParameters and SingleOutput; this works only while every property of
            // the activity's runtime type also exists here, since GetProperty otherwise returns
            // null.
            foreach (var property in ((object)activity).GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // The JSON in ActivityParameters is mapped to the parameters class first, then handed
            // to ParseActivity2 together with the current variables; its result is what every run
            // uses.
            var jsonParameters = JsonActivityParser.MapJsonToClass<ExchangeExtractFromMailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ExchangeExtractFromMailParameters>(jsonParameters, variables, true);
        }

        public ActivityResult RunExchangeExtractFromMail(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Set by every output branch below; if all output names are empty it stays false
                // and the run fails with the no-output error instead of succeeding with nothing
                // written.
                bool outPut = false;
                if (!variables.ContainsVariable(_parameters.MailVariable))
                {
                    return BuildActivityResult(false, true, false, 0, null, null, new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist", "BasicPackageTranslator") + " " + _parameters.MailVariable));
                }
                // A value that is not an EmailMessage throws InvalidCastException here, which the
                // catch reports as the generic extraction error.
                EmailMessage Mail = (EmailMessage)variables.GetVariable(_parameters.MailVariable).Value;
                // Load fetches first-class properties plus Subject from the server, so the fields
                // read below come from the mailbox; the body is fetched separately, and only when
                // requested.
                Mail.Load(new PropertySet(BasePropertySet.FirstClassProperties, ItemSchema.Subject));
                if (!string.IsNullOrEmpty(_parameters.FromVariable))
                {
                    outPut = true;
                    CreateVariable(ref variables, _parameters.FromVariable, Mail.From.ToString());
                }
                if (!string.IsNullOrEmpty(_parameters.ToVariable))
                {
                    outPut = true;
                    // DisplayTo is one display string for all To recipients, while CC and BCC are
                    // stored as lists with one entry per recipient, empty when there are none.
                    CreateVariable(ref variables, _parameters.ToVariable, Mail.DisplayTo.ToString());
                }
                if (!string.IsNullOrEmpty(_parameters.CCVariable))
                {
                    outPut = true;
                    List<string> CC = new();
                    for (int i = 0; i < Mail.CcRecipients.Count; i++)
                    {
                        CC.Add(Mail.CcRecipients[i].ToString());
                    }
                    CreateListVariable(ref variables, _parameters.CCVariable, CC);
                }
                if (!string.IsNullOrEmpty(_parameters.BCCVariable))
                {
                    outPut = true;
                    List<string> BCC = new();
                    for (int i = 0; i < Mail.BccRecipients.Count; i++)
                    {
                        BCC.Add(Mail.BccRecipients[i].ToString());
                    }
                    CreateListVariable(ref variables, _parameters.BCCVariable, BCC);
                }
                if (!string.IsNullOrEmpty(_parameters.SubjectVariable))
                {
                    outPut = true;
                    CreateVariable(ref variables, _parameters.SubjectVariable, Mail.Subject ?? string.Empty);
                }
                if (!string.IsNullOrEmpty(_parameters.AttachmentName))
                {
                    outPut = true;
                    List<string> Attachments = new();
                    // Only attachment names are collected; attachment contents are never loaded.
                    foreach (Attachment item in Mail.Attachments)
                    {
                        Attachments.Add(item.Name);
                    }
                    CreateListVariable(ref variables, _parameters.AttachmentName, Attachments);
                }
                if (!string.IsNullOrEmpty(_parameters.BodyVariable))
                {
                    outPut = true;
                    // Each choice issues its own Load for just the body property needed: Body when
                    // FlagHTML is set, TextBody otherwise.
                    if (_parameters.FlagHTML)
                    {
                        Mail.Load(new PropertySet(BasePropertySet.FirstClassProperties, ItemSchema.Body));
                        CreateVariable(ref variables, _parameters.BodyVariable, Mail.Body);
                    }
                    else
                    {
                        Mail.Load(new PropertySet(BasePropertySet.FirstClassProperties, ItemSchema.TextBody));
                        CreateVariable(ref variables, _parameters.BodyVariable, Mail.TextBody);
                    }
                }
                if (!outPut)
                {
                    return BuildActivityResult(false, true, false, 0, null, null, new EmailException(Localization.Translate("Mail_ExceptionNoOutputSelected", "BasicPackageTranslator")));
                }
                // Success always routes to IdNextActivityTrue; IdNextActivityFalse is not read
                // here.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, null, null);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, false, 0, null, null, new EmailException(Localization.Translate("Mail_ExceptionExtractingPart", "BasicPackageTranslator"), ex));
            }
        }

        /// <summary>
        /// Creates or modifies a variable
        /// </summary>
        public static bool CreateVariable(ref List<Variable> variables, string name, string value)
        {
            // An existing name is overwritten through ModifyVariable and keeps whatever type flags
            // it had; a new name becomes an internal, non-list String variable. Returns true on
            // every path.
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.IsList = false;
                variable.IsTable = false;
                variable.ExpandedType = Globals.VariableTypes["String"];
                variable.IsInternal = true;
                variable.Value = value;
                variables.AddVariable(variable);
            }
            return true;
        }

        /// <summary>
        /// Creates or modifies a variable
        /// </summary>
        public static bool CreateListVariable(ref List<Variable> variables, string name, List<string> value)
        {
            // Same rule as CreateVariable, but a new variable is flagged IsList with String as its
            // element type, matching the List<string> passed in.
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.IsList = true;
                variable.IsTable = false;
                variable.ExpandedType = Globals.VariableTypes["String"];
                variable.IsInternal = true;
                variable.Value = value;
                variables.AddVariable(variable);
            }
            return true;
        }

    }
}
