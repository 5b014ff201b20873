using DataModels.Parameters;

using Newtonsoft.Json;

using System;

namespace FilesEvents.Files.DeleteFile
{
    /// <summary>
    /// Path and FileName are variable-aware; the activity joins their underscored JsonIgnore twins
    /// to locate the file to delete.
    /// </summary>
    public class DeleteFileParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }
        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }

        public Guid? IdNextActivityTrue { get; set; }
    }
}
