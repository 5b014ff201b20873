/*
 * Settings for the GetEml step. DownloadPathEml may hold variable references, while
 * _DownloadPathEml, kept out of JSON, is the path RunGetEml actually reads.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace EmailEvents.GetEml
{
    public class GetEmlParameters
    {
        [ParameterWithVariables] public string DownloadPathEml { get; set; }
        [JsonIgnore] public string _DownloadPathEml { get; set; }
        public string MailVariable { get; set; }
        public Guid? IdNextActivityTrue { get; set; } //On true button
        public Guid? IdNextActivityFalse { get; set; } //On false button

    }
}
