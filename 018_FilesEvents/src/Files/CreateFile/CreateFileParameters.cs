/*
 * Settings for creating an empty file named FileName.Extension under Path; variable-aware
 * properties have underscored JsonIgnore twins, which the activity reads.
 */
using DataModels.Parameters;

using Newtonsoft.Json;

using System;

namespace FilesEvents.Files.CreateFile
{
    public class CreateFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }
        [ParameterWithVariables]
        public string Extension { get; set; }
        [JsonIgnore]
        public string _Extension { get; set; }
        /// <summary>
        /// When false, an existing file is left untouched.
        /// </summary>
        public bool Overwrite { get; set; }
        /// <summary>
        /// When false, a missing Path folder makes the step fail instead of creating the folder.
        /// </summary>
        public bool CreatePath { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;
    }
}
