/*
 * Settings for clearing a folder: the parent path and the folder name, each with a JsonIgnore twin
 * that the activity actually reads.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Folders.ClearFolder
{
    public class ClearFolderParameters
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
