/*
 * Settings for compressing folders: a source path, a list of folder names, a destination folder,
 * an archive name and a format. Each variable-aware value has a JsonIgnore twin that the activity
 * reads.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FilesEvents.Folders.CompressFolders
{
    public class CompressFoldersParameters
    {
        #region Attributes

        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }

        [ParameterWithVariables]
        public string DestinationFolder { get; set; }
        [JsonIgnore]
        public string _DestinationFolder { get; set; }


        /// <summary>
        /// Both lists start empty, so an activity with no folder names passes an empty list rather
        /// than null.
        /// </summary>
        [ListWithVariables]
        public List<string> FolderNames { get; set; } = new List<string>();
        [JsonIgnore]
        public List<string> _FolderNames { get; set; } = new List<string>();

        /// <summary>
        /// Unlike its neighbours, it has no variables attribute and no underscored twin.
        /// </summary>
        public string CompressFormat { get; set; }

        [ParameterWithVariables]
        public string ZipName { get; set; }
        [JsonIgnore]
        public string _ZipName { get; set; }



        public Guid? IdNextActivityTrue { get; set; }

        #endregion
    }
}
