using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.TextFiles.ConcatenateInFile
{
    /// <summary>
    /// Settings for ConcatenateInFile; the activity reads the JsonIgnore copies _Path and
    /// _TextToWrite together with the two flags.
    /// </summary>
    public class ConcatenateInFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }

        [JsonIgnore] public string _Path { get; set; } = null;
        [JsonIgnore] public string _FileName { get; set; }

        [ParameterWithVariables]
        public string TextToWrite { get; set; }

        [JsonIgnore] public string _TextToWrite { get; set; }

        /// <summary>
        /// Both flags default to false, which makes a missing file an error and appends text with
        /// no line break.
        /// </summary>
        public bool CreateFile { get; set; }
        public bool AddNewLine { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
