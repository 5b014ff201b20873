/*
 * Saves the file attachments of one Exchange email, its full .eml, or both, each into its own
 * folder. Execute builds an ExchangeSaveFromMailActivity, whose constructor copies the incoming
 * activity's properties and parses its JSON parameters against the variables. RunSaveFromMail
 * reads the EmailMessage from the named variable. It writes the attachments when an attachment
 * folder is set, then the .eml, named after the subject, when an eml folder is set.
 * CombineInFolder keeps each path inside its folder, and any failure is returned as a failed
 * ActivityResult.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using Microsoft.Exchange.WebServices.Data;
using System.Text.Json.Serialization;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Parser;
using DataModels.Parameters;
using Translator;
using static System.Net.Mime.MediaTypeNames;


namespace ExchangeEmailEvents.ExchangeSaveFromMail
{
    public class ExchangeSaveFromMail : IEvent
    {
        public string EventName { get; set; } = "ExchangeSaveFromMail";
        public string Description { get; set; } = "Evento de recuperación de adjuntos y eml de correos Exchange";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeSaveFromMailActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSaveFromMail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ExchangeSaveFromMail eventObject = (ExchangeSaveFromMail)this.MemberwiseClone();
            return eventObject;
        }
    }

    public class ExchangeSaveFromMailActivity : BaseActivity
    {
        private ExchangeSaveFromMailParameters _parameters;
        public ExchangeSaveFromMailActivity(BaseActivity activity, List<Variable> variables)
        {
            //Translate properties (from = "origin" to = "destinty")
            foreach (var property in activity.GetType().GetProperties())
            {
                // Each public property of the source's runtime type is expected to exist on this
                // class, because the result is used directly.
                var myProperty = this.GetType().GetProperty(property.Name);
                var sourceValue = property.GetValue(activity, null);
                myProperty.SetValue(this, sourceValue, null);
            }

            //Map object
            var unParsedparameters = JsonActivityParser.MapJsonToClass<ExchangeSaveFromMailParameters>(ActivityParameters);

            // The run method reads only this parsed result, including both underscored paths,
            // which carry JsonIgnore.
            _parameters = JsonActivityParser.ParseActivity2<ExchangeSaveFromMailParameters>(unParsedparameters, variables, true);
        }

        //Execute Exchange events
        public ActivityResult RunSaveFromMail(List<Variable> variables, ILogger logger)
        {
            CustomException exception;

            try
            {
                // A missing variable yields a failed result with no next activity instead of an
                // exception.
                if (!variables.ContainsVariable(_parameters.MailVariable))
                {
                    exception = new EmailException($"{Localization.Translate("Mail_ExceptionMailVariableDoesntExist", "BasicPackageTranslator")} {_parameters.MailVariable}");

                    return BuildActivityResult(false, true, false, 0, null, null, exception);
                }
                var update = false;
                EmailMessage message = (EmailMessage)variables.GetVariable(_parameters.MailVariable).Value;
                // Each part runs only when its resolved folder is non-empty. With both folders
                // empty, nothing is loaded or written and the result is still success.
                if (!string.IsNullOrEmpty(_parameters._DownloadPathAttachment))
                {
                    update = true;
                    // Only FileAttachment entries are saved, each under its Name; item attachments
                    // are skipped.
                    foreach (Attachment attachment in message.Attachments)
                    {
                        if (attachment is FileAttachment)
                        {
                            message.Load(new PropertySet(ItemSchema.MimeContent));
                            FileAttachment fileAttachment = attachment as FileAttachment;

                            // An attachment name that resolves outside the folder throws, which
                            // also skips the .eml step; files already written stay on disk.
                            String path = CombineInFolder(_parameters._DownloadPathAttachment, fileAttachment.Name);
                            // Load with a path downloads the attachment content from the server
                            // into that file.
                            fileAttachment.Load(path);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_parameters._DownloadPathEml))
                {
                    update = true;
                    // Subject is loaded and the file name is built before the MIME content load.
                    message.Load(new PropertySet(BasePropertySet.FirstClassProperties, ItemSchema.Subject));
                    // Invalid file-name characters become underscores. Where ':' is invalid,
                    // "Invoice: May" gives "Invoice_ May.eml", and a null subject gives ".eml".
                    String file_name = string.Join("_", (message.Subject ?? string.Empty).Split(Path.GetInvalidFileNameChars())) + ".eml";

                    message.Load(new PropertySet(ItemSchema.MimeContent));
                    byte[] content = message.MimeContent.Content;
                    String path = CombineInFolder(_parameters._DownloadPathEml, file_name);
                    // WriteAllBytes replaces an existing file, so messages with the same subject
                    // share one file that holds the later one.
                    File.WriteAllBytes(path, content);
                }



                return BuildActivityResult(true, false, 
                    SingleOutput, 0, _parameters.IdNextActivityTrue,
                    null, null);

                
            }
            catch (Exception error)
            {
                // Failures from either part get the same EmailException message, so the text alone
                // does not tell which part failed.
                return BuildActivityResult(false, true, 
                    SingleOutput, 
                    0, _parameters.IdNextActivityTrue,
                    null, 
                    new EmailException(Localization.Translate("Mail_ExceptionSaving", "BasicPackageTranslator"), error));
            }
        }

        /// <summary>
        /// Resolves name inside folder or throws IOException. With folder "/data/mail", the name
        /// "../etc/x" resolves to "/data/etc/x", which lacks the prefix "/data/mail/", so it
        /// throws. The appended separator stops "/data/mailbox" from passing.
        /// </summary>
        private static string CombineInFolder(string folder, string name)
        {
            string baseFull = Path.GetFullPath(folder);
            string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar) ? baseFull : baseFull + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(baseFull, name));
            if (!full.StartsWith(prefix, StringComparison.Ordinal))
            {
                throw new IOException($"Invalid file name: {name}");
            }
            return full;
        }
    }

    public class ExchangeSaveFromMailParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }

        public string MailVariable { get; set; }

        /// <summary>
        /// This is the raw attachment folder; an empty resolved copy turns the attachment step off.
        /// </summary>
        [ParameterWithVariables]
        public string DownloadPathAttachment { get; set; }

        [JsonIgnore]
        public string _DownloadPathAttachment { get; set; }

        /// <summary>
        /// This is the raw eml folder; an empty resolved copy turns the .eml step off.
        /// </summary>
        [ParameterWithVariables]
        public string DownloadPathEml { get; set; }

        [JsonIgnore]
        public string _DownloadPathEml { get; set; }
    }
}
