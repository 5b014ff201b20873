/*
 * Settings for copying a folder: source path, folder name and destination, each with a JsonIgnore
 * twin that the activity reads, plus the overwrite flag.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Folders.CopyFolder
{
    public class CopyFolderParameters
    {
        #region Attributes

        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;

        [ParameterWithVariables]
        public string FolderName { get; set; }
        [JsonIgnore]
        public string _FolderName { get; set; } = null;


        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }

        /// <summary>
        /// False keeps existing files at the destination untouched; true replaces them.
        /// </summary>
        public bool Overwrite { get; set; }
        public Guid? IdNextActivityTrue { get; set; }

        #endregion
    }
}
