/*
 * Holds the LocateFolder settings: the start folder and the name pattern, each with its JsonIgnore
 * twin that the activity reads, the variable receiving the matches and both next-activity ids.
 */
using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Folders.LocateFolder
{
    public class LocateFolderParameters
    {
        [ParameterWithVariables]
        public string InitialFolder { get; set; }
        [JsonIgnore]
        public string _InitialFolder { get; set; }

        [ParameterWithVariables]
        public string FolderName { get; set; }
        [JsonIgnore]
        public string _FolderName { get; set; }

        public string VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
