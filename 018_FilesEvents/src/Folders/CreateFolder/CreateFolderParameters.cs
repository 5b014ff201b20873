/*
 * Settings for creating a folder: a destination folder and a new folder name, each with a
 * JsonIgnore twin that the activity combines.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Folders.CreateFolder
{
    public class CreateFolderParameters
    {
        [ParameterWithVariables]
        public string NewFolderName { get; set; }
        [JsonIgnore]
        public string _NewFolderName { get; set; }

        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }

        public Guid? IdNextActivityTrue { get; set; }

    }

}
