/*
 * Settings for the copy step; variable-aware properties have underscored JsonIgnore twins, and the
 * activity reads _Path and _DestinationFolder.
 */
using DataModels.Parameters;
using GlobalVariables;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Files.CopyFile
{
    public class CopyFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }
        /// <summary>
        /// Used as configured; it decides both the skip when the target exists and the flag passed
        /// to File.Copy.
        /// </summary>
        public bool Overwrite { get; set; }
        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;
    }
}
