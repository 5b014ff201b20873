/*
 * Settings for the file-existence check. The activity combines the underscored twins of Path and
 * FileName and receives two next-activity ids, one per outcome name.
 */
using Newtonsoft.Json;
using System;

namespace FilesEvents.Files.ValidateFile
{
    public class ValidateFileParameters
    {
        /// <summary>
        /// Path and FileName are read through their JsonIgnore twins, which the activity passes to
        /// Path.Combine.
        /// </summary>
        [DataModels.Parameters.ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }


        public bool IsDirectory { get; set; }

        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }




    }
}
