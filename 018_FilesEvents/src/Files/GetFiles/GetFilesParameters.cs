/*
 * Holds the GetFiles settings mapped from the activity JSON.
 */
using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Files.GetFiles
{
    public class GetFilesParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        /// <summary>
        /// Excluded from JSON; the activity reads this copy of Path after ParseActivity2 has run.
        /// </summary>
        [JsonIgnore]
        public string _Path { get; set; }

        public string VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
    }
}
