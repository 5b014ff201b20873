/*
 * Settings for the save-attachment step: the name of the mail variable, the next-activity ids, and
 * the download folder. The folder is kept twice, as raw text marked ParameterWithVariables and as
 * a JsonIgnore underscore copy, which is the one the activity reads.
 */
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace EmailEvents.SaveAttachment
{
    public class SaveAttachmentParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string MailVariable { get; set; }
        [ParameterWithVariables]
        public string DownloadPathAttachment { get; set; }
        [JsonIgnore]
        public string _DownloadPathAttachment { get; set; }
    }
}
