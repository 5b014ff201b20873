/*
 * Holds the DeleteFolder settings: each [ParameterWithVariables] property as it arrives from JSON,
 * paired with a JsonIgnore underscore twin that the activity reads, plus the next-activity id.
 */
using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Folders.DeleteFolder
{
    public class DeleteFolderParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }

        [ParameterWithVariables]
        public string FolderName { get; set; }
        [JsonIgnore]
        public string _FolderName { get; set; }

        public Guid? IdNextActivityTrue { get; set; }
    }
}
