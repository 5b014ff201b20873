/*
 * Saves an email held in a workflow variable in two optional ways: its attachments go into one
 * folder, and the whole message goes as an .eml file into another. The constructor copies the
 * incoming activity's properties and resolves SaveFromMailParameters. RunSaveFromMail then runs
 * each save whose folder is non-empty, attachments first and the .eml second. Errors come back as
 * warning ActivityResults.
 */
using CommonData;
using DataModels;
using DataModels.Parameters;
using Exceptions.generic;
using Logger;
using MimeKit;
using Translator;
using static Extensions.VariableExtensions;
using static Parser.JsonActivityParser;

namespace EmailEvents.SaveFromMail
{
    public class SaveFromMailActivity : BaseActivity
    {
        private SaveFromMailParameters _parameters;

        /// <summary>
        /// Every property of the runtime activity type needs a same-named settable property here,
        /// and ActivityParameters must be copied before it is mapped.
        /// </summary>
        public SaveFromMailActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity));
            }

            var saveFromMail = MapJsonToClass<SaveFromMailParameters>(ActivityParameters);
            _parameters = ParseActivity2(saveFromMail, variables);
        }

        public ActivityResult RunSaveFromMail(List<Variable> variables, ILogger logger)
        {
            try
            {
                 // If the mail variable is missing, a failed warning result with no next activity
                 // is returned and nothing is written.
                 if (!variables.ContainsVariable(_parameters.MailVariable))
                {
                    return BuildActivityResult(success: false, exceptionIsWarning: true, singleOutput: false, nextActivityOutput: null,
                        exception: new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist") + " " + _parameters.MailVariable));
                }
                var success = false;
                MimeMessage email = (MimeMessage)variables.GetVariable(_parameters.MailVariable).Value;


                // The two saves are independent; when both folders are empty, the method writes
                // nothing and still reports success.
                if (!string.IsNullOrEmpty( _parameters._DownloadPathAttachment))
                {
                    success = true;
                    foreach (var attach in email.Attachments)
                    {
                        // An attached message is saved as .eml, named from Content-Disposition or
                        // "attached-message.eml".
                        if (attach is MessagePart)
                        {
                            var fileName = attach.ContentDisposition?.FileName;

                            var rfc822 = (MessagePart)attach;

                            if (string.IsNullOrEmpty(fileName))
                                fileName = "attached-message.eml";

                            // Existing files with the same name are overwritten.
                            using (FileStream stream = File.Create(TargetPath(_parameters._DownloadPathAttachment, fileName)))
                                rfc822.Message.WriteTo(stream);
                        }
                        else
                        {
                            // Other attachments are cast to MimePart and decoded to raw bytes.
                            var part = (MimePart)attach;

                            var fileName = part.FileName;


                            using (FileStream stream = File.Create(TargetPath(_parameters._DownloadPathAttachment, fileName)))
                                part.Content.DecodeTo(stream);
                        }
                    }
                    
                }
                
                // This runs after the attachments, so an exception while writing them means no
                // .eml file is written.
                if (!string.IsNullOrEmpty( _parameters._DownloadPathEml))
                {
                    success=true;
                    // Characters that are invalid in a file name become "_": the subject "a/b"
                    // gives "a_b", because '/' is invalid on every platform. An empty or null
                    // subject gives the name ".eml".
                    string title = string.Join("_", (email.Subject ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
                    // FileMode.Create overwrites an earlier .eml saved from a message with the
                    // same subject.
                    using (FileStream emlStream = new FileStream(TargetPath(_parameters._DownloadPathEml, title + ".eml"), FileMode.Create))
                        email.WriteTo(emlStream);
                }
                return BuildActivityResult(success: true, exceptionIsWarning: false, singleOutput: this.SingleOutput, nextActivityOutput: _parameters.IdNextActivityTrue,
                    exception: null);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(success: false, exceptionIsWarning: true, singleOutput: this.SingleOutput, nextActivityOutput: _parameters.IdNextActivityTrue,
                    exception: new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist"), ex));
            }
        }

        /// <summary>
        /// Keeps only the last path segment of fileName inside folder. An empty, "." or ".." name
        /// throws ArgumentException, which RunSaveFromMail's catch turns into a failure result.
        /// </summary>
        private static string TargetPath(string folder, string fileName)
        {
            var name = Path.GetFileName(fileName ?? string.Empty);
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
                throw new ArgumentException("Invalid file name: " + fileName);
            return Path.Combine(folder, name);
        }
    }
}
