using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.TextFiles.LocateTextInFile
{
    /// <summary>
    /// Settings for LocateTextInFile; the activity reads the JsonIgnore copies _Path and
    /// _TextToSearch, plus MatchUppercase and both next ids.
    /// </summary>
    public class LocateTextInFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }


        [JsonIgnore] public string _Path { get; set; } = null;
        [JsonIgnore] public string _FileName { get; set; }


        [ParameterWithVariables]
        public string TextToSearch { get; set; }
        [JsonIgnore]
        public string _TextToSearch { get; set; }

        /// <summary>
        /// When true the search is case-sensitive; otherwise case is ignored.
        /// </summary>
        public bool MatchUppercase { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Next activity when the text is not found.
        /// </summary>
        public Guid? IdNextActivityFalse { get; set; }

    }
}
