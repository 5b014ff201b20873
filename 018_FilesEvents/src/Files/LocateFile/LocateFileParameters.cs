using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.LocateFile
{
    /// <summary>
    /// Settings for LocateFile; the activity reads the underscored copies, which are kept out of
    /// JSON, plus the plain VariableName.
    /// </summary>
    public class LocateFileParameters
    {
        [ParameterWithVariables]
        public string InitialFolder { get; set; }
        [JsonIgnore]
        public string _InitialFolder { get; set; }

        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }

        public string VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Passed as the second next id when no file matches, and not passed on errors.
        /// </summary>
        public Guid? IdNextActivityFalse { get; set; }
    }
}
