/*
 * Checks the host and port settings for the chosen account mode, resolves the password, builds a
 * MailAccount and stores it in a named workflow variable whose type records the mode. The
 * constructor copies the base activity's properties and parses its parameters.
 * RunCreateMailAccountEvent then does the work and changes the shared variable list it is given.
 * Any exception inside the run becomes a failure result and does not escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Parser;
using Translator;

namespace EmailEvents.ConfigureMailAccount
{
    internal class ConfigureMailAccountActivity : BaseActivity
    {
        private readonly ConfigureMailAccountParameters _parameters;

        /// <summary>
        /// Copies every public property of the source activity's runtime type onto this instance by
        /// name, so each of them must also exist here; this fills ActivityParameters before the
        /// JSON mapping below.
        /// </summary>
        public ConfigureMailAccountActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo p in activity.GetType().GetProperties())
                GetType().GetProperty(p.Name).SetValue(this, p.GetValue(activity));

            var parameters = JsonActivityParser.MapJsonToClass<ConfigureMailAccountParameters>(ActivityParameters);
            // The activity checks and uses only the _-prefixed values of the object ParseActivity2
            // returns, never the raw JSON strings.
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunCreateMailAccountEvent(List<Variable> variables, ILogger logger)
        {

            {
                try
                {
                    string typeName = "MailAccountRW";

                    // Action picks the mode case-insensitively, so "Send" and "SEND" both reach
                    // the send branch; a null Action throws here and ends in the catch as a
                    // failure.
                    switch (_parameters.Action.ToLower())
                    {
                        case "read":
                        {
                            if(_parameters._ImapHost == null) throw new EmailException(Localization.Translate("Mail_ExcepcionImapHost", "BasicPackageTranslator"));
                            // A port must lie in 1..65535, so 0 or 70000 stops the run. The host
                            // check rejects only null, so an empty host passes.
                            if (_parameters._ImapPort < 1 || _parameters._ImapPort > 65535) throw new EmailException(Localization.Translate("Mail_ExcepcionImapPort", "BasicPackageTranslator"));

                            typeName = "MailAccountR";
                            break;
                        }
                        case "send":
                        {
                            if (_parameters._SmtpHost == null) throw new EmailException(Localization.Translate("Mail_ExcepcionSmtpHost", "BasicPackageTranslator"));
                            if (_parameters._SmtpPort < 1 || _parameters._SmtpPort > 65535) throw new EmailException(Localization.Translate("Mail_ExcepcionSmtpPort", "BasicPackageTranslator"));

                            typeName = "MailAccountW";
                            break;
                        }
                        // Any action other than read or send needs both IMAP and SMTP settings and
                        // keeps typeName as MailAccountRW.
                        default:
                        {
                            if (_parameters._ImapHost == null) throw new EmailException(Localization.Translate("Mail_ExcepcionImapHost", "BasicPackageTranslator"));
                            if (_parameters._ImapPort < 1 || _parameters._ImapPort > 65535) throw new EmailException(Localization.Translate("Mail_ExcepcionImapPort", "BasicPackageTranslator"));
                            if (_parameters._SmtpHost == null) throw new EmailException(Localization.Translate("Mail_ExcepcionSmtpHost", "BasicPackageTranslator"));
                            if (_parameters._SmtpPort < 1 || _parameters._SmtpPort > 65535) throw new EmailException(Localization.Translate("Mail_ExcepcionSmtpPort", "BasicPackageTranslator"));

                            break;
                        }
                    }

                    // A non-empty SecurePassword names a variable whose value is taken as the
                    // password unchanged. Otherwise the plain _Password is replaced by its
                    // StringExtensions.Encrypt result before the account is built.
                    if (!string.IsNullOrEmpty(_parameters.SecurePassword))
                    {
                        _parameters._Password = (string)variables.GetVariableValue(_parameters.SecurePassword);
                    }                        
                    else
                    {
                        _parameters._Password = StringExtensions.Encrypt(_parameters._Password);
                    }

                    // Generate MailAccount
                    var mailAccountVariable = new MailAccount(_parameters._SmtpHost, _parameters._ImapHost, _parameters._SmtpPort, _parameters._ImapPort, _parameters._Username, _parameters._Password);

                    // Create new Variable to send
                    if (variables.ContainsVariable(_parameters.VariableName))
                    {
                        var variable = variables.GetVariable(_parameters.VariableName);
                        // An existing variable of another expanded type gets a new type named by
                        // typeName, built on the MailAccount class, before its value is replaced.
                        // For example, a MailAccountR variable reused by a send setup becomes
                        // MailAccountW. A variable whose type already matches only takes the new
                        // value.
                        if (variable.ExpandedType.Name != typeName)
                        {
                            var variableType = new VariableType(typeName, "BasicPackage", false, false, true, null, typeof(MailAccount), false);
                            variables.ModifyVariableExpandedType(_parameters.VariableName, variableType);
                            variables.ModifyVariable(mailAccountVariable, _parameters.VariableName);
                        }
                        else
                        {
                            variables.ModifyVariable(mailAccountVariable, _parameters.VariableName);
                        }
                    }
                    else
                    {
                        // A new variable takes its type from the global registry by typeName and
                        // is marked non-internal.
                        variables.AddVariable(new Variable
                        {
                            IsInternal = false,
                            IsList = false,
                            IsTable = false,
                            Value = mailAccountVariable,
                            Name = _parameters.VariableName,
                            ExpandedType = Globals.VariableTypes[typeName],
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the original exception in a translated EmailException. This result
                    // differs from the success one only in its two leading flags and the attached
                    // exception; both next-activity ids are still passed.
                    return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new EmailException(Localization.Translate("Mail_ExceptionGeneratingAccountVariable", "BasicPackageTranslator"), ex));
                }
            }

            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
        }
    }
}
