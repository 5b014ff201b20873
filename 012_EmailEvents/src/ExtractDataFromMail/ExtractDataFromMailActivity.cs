/*
 * Copies chosen parts of a MimeMessage held in a workflow variable into other variables. Sender
 * and recipients become strings; Cc, Bcc and attachment file names become string lists; subject
 * and body become strings. The constructor copies the base activity's properties and parses its
 * parameters. RunExtractDataFromMail writes each requested output through CreateVariable or
 * CreateListVariable. A missing message variable, no requested output or any exception gives a
 * failure result with a translated EmailException and no next activity.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using Parser;
using Translator;
using MailKit;
using MimeKit;
using GlobalVariables;
using MailKit.Search;
using HtmlAgilityPack;

namespace EmailEvents.ExtractDataFromMail
{
	internal class ExtractDataFromMailActivity : BaseActivity
	{
        private ExtractDataFromMailParameters _parameters;
        /// <summary>
        /// Copies every public property of the source activity's runtime type onto this one by
        /// name, so each must exist here. ActivityParameters is then mapped and parsed against the
        /// current variables.
        /// </summary>
        public ExtractDataFromMailActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo p in activity.GetType().GetProperties())
                this.GetType().GetProperty(p.Name).SetValue(this, p.GetValue(activity));

            ExtractDataFromMailParameters Parameters = JsonActivityParser.MapJsonToClass<ExtractDataFromMailParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2<ExtractDataFromMailParameters>(Parameters, variables, true);
        }

        public ActivityResult RunExtractDataFromMail(List<Variable> variables, ILogger logger)
        {
            bool outputSelected = false;
            CustomException exceptionResult;
            Guid? nextActivity;

            try
            {
                // A missing source variable fails at once, with its name appended to the message,
                // before any output is written.
                if (!variables.ContainsVariable(_parameters.MailVariable))
                {
                    nextActivity = null;
                    exceptionResult = new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist", "BasicPackageTranslator") + " " + _parameters.MailVariable);
                    return BuildActivityResult(false, true, false, 0, nextActivity, null, exceptionResult);
                }

                // A value that is not a MimeMessage throws here and lands in the catch as an
                // extraction failure.
                var mimeMessage = (MimeMessage)variables.GetVariable(_parameters.MailVariable).Value;

                if (!string.IsNullOrEmpty(_parameters.FromVariable))
                {
                    outputSelected = true;
                    // From and To each become one string made from the whole address list, so two
                    // senders give a single comma-separated text.
                    CreateVariable(ref variables, _parameters.FromVariable, mimeMessage.From.ToString());
                }

                if (!string.IsNullOrEmpty(_parameters.ToVariable))
                {
                    outputSelected = true;
                    CreateVariable(ref variables, _parameters.ToVariable, mimeMessage.To.ToString());
                }

                if (!string.IsNullOrEmpty(_parameters.CCVariable))
                {
                    outputSelected = true;
                    var variableToFill = new List<string>();
                    // Gives one string per Cc address: three Cc entries make a three-item list,
                    // and none makes an empty list.
                    for (int i = 0; i < mimeMessage.Cc.Count; i++)
                        variableToFill.Add(mimeMessage.Cc[i].ToString());
                    CreateListVariable(ref variables, _parameters.CCVariable, variableToFill);
                }

                if (!string.IsNullOrEmpty(_parameters.BCCVariable))
                {
                    outputSelected = true;
                    var variableToFill = new List<string>();
                    for (int i = 0; i < mimeMessage.Bcc.Count; i++)
                        variableToFill.Add(mimeMessage.Bcc[i].ToString());
                    CreateListVariable(ref variables, _parameters.BCCVariable, variableToFill);
                }

                if (!string.IsNullOrEmpty(_parameters.SubjectVariable))
                {
                    outputSelected = true;
                    // A message without a subject stores an empty string, not null.
                    CreateVariable(ref variables, _parameters.SubjectVariable, mimeMessage.Subject ?? string.Empty);
                }

                if (!string.IsNullOrEmpty(_parameters.AttachmentName)) 
                {
                    outputSelected = true;
                    var variableToFill = new List<string>();
                    // Collects each attachment's Content-Disposition file name in message order;
                    // the list is empty when there are none.
                    foreach(var attachment in mimeMessage.Attachments)
                    {
                        variableToFill.Add(attachment.ContentDisposition.FileName);
                    }
                    CreateListVariable(ref variables, _parameters.AttachmentName, variableToFill);
                }

                if(!string.IsNullOrEmpty(_parameters.BodyVariable)) 
                {
                    outputSelected = true;
                    // FlagHTML picks the HTML body over the plain-text one. MimeKit returns null
                    // for a body the message lacks, and that null is stored as is.
                    if(_parameters.FlagHTML)
                    {
                        CreateVariable(ref variables, _parameters.BodyVariable, mimeMessage.HtmlBody);
                    }
                    else
                    {
                        CreateVariable(ref variables, _parameters.BodyVariable, mimeMessage.TextBody);
                    }
                }

                // Reached only when every output name was null or empty, so nothing was written;
                // this counts as a failure.
                if (!outputSelected)
                {
                    nextActivity = null;
                    exceptionResult = new EmailException(Localization.Translate("Mail_ExceptionNoOutputSelected", "BasicPackageTranslator"));
                    return BuildActivityResult(false, true, false, 0, nextActivity, null, exceptionResult);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue); 
            }
            catch (Exception e)
            {
                // Outputs written before the exception stay in the list; for example, From and To
                // survive a failure while reading attachments.
                nextActivity = null;
                exceptionResult = new EmailException(Localization.Translate("Mail_ExceptionExtractingPart", "BasicPackageTranslator"), e);
                return BuildActivityResult(false, true, false, 0, nextActivity, null, exceptionResult);
            }
            
        }

        /// <summary>
        /// Writes a string into the named variable. An existing variable receives only the new
        /// value through ModifyVariable; a missing one is added as an internal, non-list String
        /// variable. The list changes in place, and every path returns true.
        /// </summary>
        public static bool CreateVariable(ref List<Variable> variables, string name, string value)
        {
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                var localVar = new Variable()
                {
                    Name = name,
                    IsList = false,
                    IsTable = false,
                    ExpandedType = (VariableType)Globals.VariableTypes["String"],
                    IsInternal = true,
                    Value = value
                };
                variables.AddVariable(localVar);
            }
            return true;
        }

        /// <summary>
        /// Works like CreateVariable but stores a list of strings. A new variable is flagged IsList
        /// with String elements; an existing one only receives the list as its value.
        /// </summary>
        public static bool CreateListVariable(ref List<Variable> variables, string name, List<string> value)
        {
            if (variables.ContainsVariable(name))
            {
                variables.ModifyVariable(value, name);
            }
            else
            {
                var localVar = new Variable()
                {
                    Name = name,
                    IsList = true,
                    IsTable = false,
                    ExpandedType = (VariableType)Globals.VariableTypes["String"],
                    IsInternal = true,
                    Value = value
                };
                variables.AddVariable(localVar);
            }
            return true;
        }

    }
}
