/*
 * Holds the compress step's settings; each variable-aware property has an underscored twin that
 * JSON skips, and the activity reads only those twins.
 */
using DataModels.Parameters;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace FilesEvents.Files.CompressFiles
{
    public class CompressFilesParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }
        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        [ListWithVariables]
        public List<string> FileNames { get; set; }=new List<string>();
        [JsonIgnore]
        public List<string> _FileNames { get; set; } = new List<string>();
        /// <summary>
        /// Has no twin, so the raw format text goes straight to Compress.CompressFiles.
        /// </summary>
        public string CompressFormat { get; set; }
        [ParameterWithVariables]
        public string ZipName { get; set; }
        [JsonIgnore]
        public string _ZipName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
