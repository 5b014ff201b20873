/*
 * Settings for the extract step; Path, FileName and DestinationFolder each have an underscored
 * JsonIgnore twin, which is what the activity reads.
 */
using DataModels.Parameters;

using Newtonsoft.Json;

using System;

namespace FilesEvents.Files.Decompression
{
    public class DecompressionParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }
        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public int FileOrFolder { get; set; }
    }
}
