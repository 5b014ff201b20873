using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.TextFiles.CleanFile
{
    /// <summary>
    /// Settings for CleanFile; the activity reads _Path, the JsonIgnore copy of Path.
    /// </summary>
    public class CleanFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }

        [JsonIgnore] public string _Path { get; set; } = null;
        [JsonIgnore] public string _FileName { get; set; }



        /// <summary>
        /// Next activity for both success and failure results.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
    }
}
