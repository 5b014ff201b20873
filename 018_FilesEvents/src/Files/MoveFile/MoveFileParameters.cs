/*
 * Settings for MoveFile: source folder, file name and destination folder, each with an underscored
 * copy marked JsonIgnore that the activity reads instead.
 */
using System;
using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace FilesEvents.Files.MoveFile
{
    public class MoveFileParameters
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
        /// <summary>
        /// Next activity when the source file does not exist; it is also passed with error results.
        /// </summary>
        public Guid? IdNextActivityFalse { get; set; }
    }
}
