using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.RenameFile
{
    /// <summary>
    /// Settings for RenameFile: folder, current name and new name, each with an underscored
    /// JsonIgnore copy that the activity reads.
    /// </summary>
    public class RenameFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore] public string _Path { get; set; }

        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore] public string _FileName { get; set; }

        [ParameterWithVariables]
        public string NewFileName { get; set; }
        [JsonIgnore] public string _NewFileName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Passed only when the file is missing, together with the error.
        /// </summary>
        public Guid? IdNextActivityFalse { get; set; }
    }
}
