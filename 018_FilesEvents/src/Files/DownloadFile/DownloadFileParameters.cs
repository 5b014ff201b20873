/*
 * Settings for downloading from FileURL into DestinationFolder under NewFileName; each
 * variable-aware property has an underscored twin that JSON skips.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Files.DownloadFile
{
    public class DownloadFileParameters
    {
        [ParameterWithVariables]
        public string NewFileName { get; set; }
        [JsonIgnore]
        public string _NewFileName { get; set; }
        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }
        [ParameterWithVariables]
        public string FileURL { get; set; }
        [JsonIgnore]
        public string _FileURL { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
