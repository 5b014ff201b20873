/*
 * Writes a MimeMessage held in a workflow variable to disk as an .eml file named after its
 * subject. The constructor copies the step's properties onto this instance and then builds
 * GetEmlParameters from ActivityParameters. RunGetEml reads those parameters and returns every
 * outcome, including exceptions, as an ActivityResult rather than throwing.
 */
using System.Collections.Generic;
using System.Reflection;
using DataModels;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using Parser;
using Translator;
using MimeKit;

namespace EmailEvents.GetEml
{
    internal class GetEmlActivity : BaseActivity
    {
        private GetEmlParameters _parameters;

        public GetEmlActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the activity's runtime type by name. If this type
            // lacks a property of that name, GetProperty returns null and the call throws.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            // This must come after the copy loop, because ActivityParameters is only filled in by
            // that loop.
            var parameters = JsonActivityParser.MapJsonToClass<GetEmlParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        public ActivityResult RunGetEml(List<Variable> variables, ILogger logger)
        {
            try
            {
                
                if (!variables.ContainsVariable(_parameters.MailVariable))
                {

                    return BuildActivityResult(false, true, false, exception: new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist") + " " + _parameters.MailVariable));
                }

           
                

                bool check = false;
              
                // A value that is not a MimeMessage throws InvalidCastException, which the catch
                // below reports as a saving error.
                MimeMessage mail = (MimeMessage)variables.GetVariable(_parameters.MailVariable).Value;
                

                // With no download path nothing is written, yet the step still reports success.
                if (!string.IsNullOrEmpty(_parameters._DownloadPathEml))
                {
                    check = true;
                    string fileName = ToFileName(mail.Subject);
                    // FileMode.Create overwrites any existing file, so of two mails with the same
                    // subject only the last is kept. A null subject yields the name ".eml".
                    using (var stream = new FileStream(Path.Combine(_parameters._DownloadPathEml, fileName + ".eml"), FileMode.Create))
                    {
                        mail.WriteTo(stream);
                    }
                }
                

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new EmailException(Localization.Translate("Mail_ExceptionSaving"), ex));
            }
        }

        private static string ToFileName(string subject)
        {
            if (string.IsNullOrEmpty(subject))
                return subject;

            char[] invalid = Path.GetInvalidFileNameChars();
            char[] chars = subject.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Both slashes are checked explicitly because the invalid set differs by platform.
                // For example, "a/b\c" becomes "a_b_c" everywhere.
                if (chars[i] == '/' || chars[i] == '\\' || Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            }
            return new string(chars);
        }


    }
}
