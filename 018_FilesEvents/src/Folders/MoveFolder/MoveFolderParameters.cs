/*
 * Holds the MoveFolder settings: source parent, folder name and destination, each with the
 * JsonIgnore twin the activity reads, plus both next-activity ids.
 */
using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Folders.MoveFolder
{
    public class MoveFolderParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }

        [ParameterWithVariables]
        public string FolderName { get; set; }
        [JsonIgnore]
        public string _FolderName { get; set; }

        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }

        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
