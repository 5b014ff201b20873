/*
 * Settings for writing text to a file. Path and TextToWrite have underscored JsonIgnore twins, and
 * the activity reads only those twins.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Files.TextFiles.WriteToFile
{
    public class WriteToFileParameters
    {
        #region Attributres

        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;

        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }


        [ParameterWithVariables]
        public string TextToWrite { get; set; }
        [JsonIgnore]
        public string _TextToWrite { get; set; }

        /// <summary>
        /// False turns a missing file into an error; true lets the write create it.
        /// </summary>
        public bool CreateFile { get; set; }

        public Guid? IdNextActivityTrue { get; set; }

        #endregion
    }
}
