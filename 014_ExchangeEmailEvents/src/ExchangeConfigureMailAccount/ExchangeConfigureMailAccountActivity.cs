/*
 * Runtime step that builds an ExchangeMailAccount from the configured user, domain, URL and
 * password and stores it in a named variable. The constructor copies the incoming activity's
 * properties onto this instance and resolves its JSON parameters against the variable list.
 * RunCreateExchangeMailAccountEvent then fills the password, creates or replaces the variable, and
 * returns a result for the true id. On any exception it returns an error result wrapping an
 * EmailException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Parser;
using Translator;

namespace ExchangeEmailEvents.ExchangeConfigureMailAccount
{
    internal class ExchangeConfigureMailAccountActivity : BaseActivity
    {
        private readonly ExchangeConfigureMailAccountParameters _parameters;

        public ExchangeConfigureMailAccountActivity(BaseActivity activity, List<Variable> variables)
        {
            // Each public property of the source activity is copied by name, so ActivityParameters
            // and SingleOutput are set before they are read below and in the run method.
            foreach (PropertyInfo p in activity.GetType().GetProperties())
                GetType().GetProperty(p.Name).SetValue(this, p.GetValue(activity));

            var parameters = JsonActivityParser.MapJsonToClass<ExchangeConfigureMailAccountParameters>(ActivityParameters);
            // ParseActivity2 runs on the mapped parameters with the current variables, after
            // mapping; the underscore-prefixed copies it returns are what the run method reads.
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunCreateExchangeMailAccountEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                // When a secure-password variable is named, its value is stored as is. Otherwise
                // the plain _Password is encrypted. ExchangeEmailSendActivity decrypts the account
                // password, so both branches leave it in encrypted form.
                if (!string.IsNullOrEmpty(_parameters.SecurePassword))
                {
                    _parameters._Password = (string)variables.GetVariableValue(_parameters.SecurePassword);
                }
                else
                {
                    _parameters._Password = StringExtensions.Encrypt(_parameters._Password);
                }

                // Generate ExchangeMailAccount
                var mailAccountVariable = new ExchangeMailAccount { Url = _parameters._Url, User = _parameters._User, Domain = _parameters._Domain, Password = _parameters._Password };

                // An existing variable of that name is replaced in place; otherwise a new
                // non-list, non-table variable typed as ExchangeMailAccount is added.
                if (variables.ContainsVariable(_parameters.VariableName))
                {
                    variables.ModifyVariable(mailAccountVariable, _parameters.VariableName);
                }
                else
                {
                    variables.AddVariable(new Variable
                    {
                        IsInternal = false,
                        IsList = false,
                        IsTable = false,
                        Value = mailAccountVariable,
                        Name = _parameters.VariableName,
                        ExpandedType = Globals.VariableTypes["ExchangeMailAccount"],
                    });
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad secure-password cast or a missing variable type,
                // ends here as an error result with the translated account-variable message.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new EmailException(Localization.Translate("Mail_ExceptionGeneratingAccountVariable", "BasicPackageTranslator"), ex));
            }

            // Success flags true with no error; both next ids are passed and the first flag picks
            // the route.
            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
        }
    }
}
