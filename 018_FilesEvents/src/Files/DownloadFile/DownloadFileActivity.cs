/*
 * Downloads one file over HTTP into a folder on disk. The constructor copies the generic
 * activity's properties onto this object and maps its parameter JSON into DownloadFileParameters.
 * RunSaveFiles then blocks on the asynchronous Download and turns the outcome into an
 * ActivityResult. HTTP failures are wrapped once inside Download and then, like any other failure,
 * wrapped again as a FilesException.
 */
using System;
using System.Collections.Generic;
using DataModels;
using System.IO;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Extensions;
using System.Net.Http;
using System.Threading.Tasks;
using JsonActivityParser = Parser.JsonActivityParser;
using System.Reflection;
using Exceptions.specific.variables;
using Newtonsoft.Json;
using Translator;
using Exceptions;

namespace FilesEvents.Files.DownloadFile
{
    class DownloadFileActivity : BaseActivity
    {
        private DownloadFileParameters _parameters;

        /// <summary>
        /// Every public property of the passed activity's runtime type must also exist, and be
        /// writable, on this type: GetProperty returns null for a missing name and SetValue then
        /// throws. The JSON mapping must come after the copy because it reads ActivityParameters.
        /// </summary>
        public DownloadFileActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copy all propertyes from activity to the current object
            foreach (var atr in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(atr.Name).SetValue(this, atr.GetValue(activity, null), null);
            }

            //Parse activity
            DownloadFileParameters parameters = JsonActivityParser.MapJsonToClass<DownloadFileParameters>(this.ActivityParameters);
            this._parameters = JsonActivityParser.ParseActivity2<DownloadFileParameters>(parameters, variables, true);
        }

        public ActivityResult RunSaveFiles(List<Variable> variables, ILogger logger)
        {
            try
            {
                // GetAwaiter().GetResult() blocks until the download ends and rethrows its
                // exception unwrapped, so the catch sees the CustomException itself rather than an
                // AggregateException.
                Download(_parameters._FileURL, _parameters._DestinationFolder, _parameters._NewFileName).GetAwaiter().GetResult();
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new FilesException(Localization.Translate("Files_ExceptionSaving", "BasicPackageTranslator"), ex));
            }
        }

        private async Task Download(string url, string destinationFolder, string newFileName)
        {
            if (!Directory.Exists(destinationFolder)) Directory.CreateDirectory(destinationFolder);

            using (var client = new HttpClient())
            {
                try
                {
                    // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                    // streamed into the file instead of being buffered first.
                    // ConfigureAwait(false) keeps continuations off the context that the blocking
                    // wait in RunSaveFiles holds.
                    using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                    {
                        // A non-success status throws HttpRequestException here, before
                        // File.Create runs, so a failed request leaves no empty file behind.
                        response.EnsureSuccessStatusCode();

                        using (var fileStream = File.Create(Path.Combine(destinationFolder, newFileName)))
                        {
                            await response.Content.CopyToAsync(fileStream).ConfigureAwait(false);
                            fileStream.Close();
                        }
                    }
                }
                catch (HttpRequestException ex)
                {
                    throw new CustomException(Localization.Translate("Files_ExceptionDownload", "BasicPackageTranslator") + " " + url, ex);
                }
            }
        }
    }
}
