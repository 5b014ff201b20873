/*
 * Saves the file attachments of one Exchange email into a folder. Execute builds an
 * ExchangeSaveAttachmentActivity, whose constructor copies the incoming activity's properties and
 * parses its JSON parameters against the variables. RunSaveFromMail reads the EmailMessage from
 * the named variable and writes each file attachment under its own name into the download folder.
 * CombineInFolder keeps each target path inside that folder, and any failure comes back as a
 * failed ActivityResult.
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


namespace ExchangeEmailEvents.ExchangeSaveAttachment
{
    public class ExchangeSaveAttachment : IEvent
    {
        public string EventName { get; set; } = "ExchangeSaveAttachment";
        public string Description { get; set; } = "Exchange Save Attachment Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeSaveAttachmentActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSaveFromMail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ExchangeSaveAttachment eventObject = (ExchangeSaveAttachment)this.MemberwiseClone();
            return eventObject;
        }
    }

    public class ExchangeSaveAttachmentActivity : BaseActivity
    {
        private ExchangeSaveAttachmentParameters _parameters;
        public ExchangeSaveAttachmentActivity(BaseActivity activity, List<Variable> variables)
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
            var unParsedparameters = JsonActivityParser.MapJsonToClass<ExchangeSaveAttachmentParameters>(ActivityParameters);

            // The run method reads only this parsed result, including _DownloadPathAttachment,
            // which carries JsonIgnore.
            _parameters = JsonActivityParser.ParseActivity2<ExchangeSaveAttachmentParameters>(unParsedparameters, variables, true);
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

                EmailMessage message = (EmailMessage)variables.GetVariable(_parameters.MailVariable).Value;
                // Only FileAttachment entries are written; item attachments, such as attached
                // messages, are skipped.
                foreach (Attachment attachment in message.Attachments)
                {
                    if (attachment is FileAttachment)
                    {
                        message.Load(new PropertySet(ItemSchema.MimeContent));
                        FileAttachment fileAttachment = attachment as FileAttachment;

                        // The attachment's Name becomes the file name. A name such as "../a.txt"
                        // that resolves outside the folder throws, which ends the loop and fails
                        // the whole activity, while files already written stay on disk.
                        String path = CombineInFolder(_parameters._DownloadPathAttachment, fileAttachment.Name);
                        // FileAttachment.Load with a path downloads the attachment content from
                        // the server into that file.
                        fileAttachment.Load(path);
                    }
                }

                return BuildActivityResult(true, false, 
                    SingleOutput, 0, _parameters.IdNextActivityTrue,
                    null, null);
            }
            catch (Exception error)
            {
                // Any failure, from the cast, the download or the path check, is wrapped in an
                // EmailException with the attachment-saving message.
                return BuildActivityResult(false, true, 
                    SingleOutput, 
                    0, _parameters.IdNextActivityTrue,
                    null, 
                    new EmailException(Localization.Translate("Mail_ExceptionSavingAttachment", "BasicPackageTranslator"), error));
            }
        }

        /// <summary>
        /// The full path must begin with the folder plus a trailing separator, compared ordinally,
        /// or an IOException is thrown; with folder "/in", the name "../b.txt" resolves to "/b.txt"
        /// and is rejected.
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

    public class ExchangeSaveAttachmentParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }

        public string MailVariable { get; set; }

        /// <summary>
        /// This is the raw configured folder; the loop writes into the underscored copy below.
        /// </summary>
        [ParameterWithVariables]
        public string DownloadPathAttachment { get; set; }

        [JsonIgnore]
        public string _DownloadPathAttachment { get; set; }
    }
}
