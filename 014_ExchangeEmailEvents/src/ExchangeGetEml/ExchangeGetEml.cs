/*
 * Saves one Exchange email as an .eml file. Execute wraps the incoming activity in an
 * ExchangeGetEmlActivity, whose constructor copies the activity's properties and parses its JSON
 * parameters against the variables. RunExchangeGetEml takes the EmailMessage held in the named
 * variable, names the file after its subject, loads its MIME content and writes it into the
 * download folder. CombineInFolder keeps the written path inside that folder, and failures are
 * returned as a failed ActivityResult rather than thrown.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using DataModels.Parameters;
using Microsoft.Exchange.WebServices.Data;
using System.Text.Json.Serialization;
using System.Text.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Reflection;
using System.Threading;
using Parser;
using Translator;
namespace  ExchangeEmailEvents.ExchangeGetEml
{
    public class ExchangeGetEml : IEvent
    {
        public string EventName { get; set; } = "ExchangeGetEml";
        public string Description { get; set; } = "Get Eml Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeGetEmlActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunExchangeGetEml(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ExchangeGetEml exchangeGetAttachemnt = (ExchangeGetEml)this.MemberwiseClone();
            return exchangeGetAttachemnt;
        }
    }

    internal class ExchangeGetEmlActivity : BaseActivity
    {
        private ExchangeGetEmlParameters _parameters;
        public ExchangeGetEmlActivity(BaseActivity activity, List<Variable> variables)
        {
            //Translate proeprties (from = "origin" to = "dest")
            foreach (var property in activity.GetType().GetProperties())
            {
                // Each public property of the source's runtime type is expected to exist on this
                // class, because the result is used directly.
                var myProperty = this.GetType().GetProperty(property.Name);
                var sourceValue = property.GetValue(activity, null);
                myProperty.SetValue(this, sourceValue, null);
            }

            //Map object
            var unParserParameters = JsonActivityParser.MapJsonToClass<ExchangeGetEmlParameters>(ActivityParameters);

            // The run method reads only this parsed result, including _DownloadPathEml, which
            // carries JsonIgnore.
            _parameters = JsonActivityParser.ParseActivity2<ExchangeGetEmlParameters>(unParserParameters, variables, true);

        }
        public ActivityResult RunExchangeGetEml(List<Variable> variables, ILogger logger)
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

                // Loads first-class properties plus Subject so the file name can be built before
                // the MIME content is requested.
                message.Load(new PropertySet(BasePropertySet.FirstClassProperties, ItemSchema.Subject));
                // Splits on every invalid file-name character and rejoins with underscores. Where
                // ':' and '/' are invalid, the subject "Re: a/b" gives "Re_ a_b.eml", and a null
                // subject gives ".eml".
                String file_name = string.Join("_", (message.Subject ?? string.Empty).Split(Path.GetInvalidFileNameChars())) + ".eml";

                // The MIME content is the whole raw message, and it is written unchanged as the
                // .eml bytes.
                message.Load(new PropertySet(ItemSchema.MimeContent));
                byte[] content = message.MimeContent.Content;
                String path = CombineInFolder(_parameters._DownloadPathEml, file_name);
                // WriteAllBytes replaces an existing file, so two messages with the same subject
                // end in one file that holds the later one.
                File.WriteAllBytes(path, content);




                return BuildActivityResult(true, false,
                        SingleOutput, 0, _parameters.IdNextActivityTrue,
                        null, null);

            }
            catch (Exception e)
            {
                // Any exception, including the IOException from CombineInFolder, is wrapped in an
                // EmailException and returned as a failed result.
                return BuildActivityResult(false, true,
                        SingleOutput,
                        0, _parameters.IdNextActivityTrue,
                        null,
                        new EmailException(Localization.Translate("Mail_ExceptionSaving", "BasicPackageTranslator"), e));
            }
        }

        /// <summary>
        /// Resolves name inside folder and throws IOException if the full path falls outside it.
        /// With folder "/out", the name "../x.eml" resolves to "/x.eml", which lacks the prefix
        /// "/out/" and is rejected. The appended separator stops a sibling such as "/outside" from
        /// passing, and the comparison is ordinal, so it is case-sensitive.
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

    public class ExchangeGetEmlParameters
    {
        /// <summary>
        /// This is the raw configured path; the write uses the underscored _DownloadPathEml.
        /// </summary>
        [ParameterWithVariables]
        public string DownloadPathEml { get; set; }
        [JsonIgnore]
        public string _DownloadPathEml { get; set; }

        public string MailVariable { get; set; }

        public Guid? IdNextActivityTrue { get; set; }

        public Guid? IdNextActivityFalse { get; set; }
    }
}
