/*
 * Holds the GetFolders settings: the variable-resolvable Path with its JsonIgnore twin, the target
 * variable name and both next-activity ids.
 */
using System;
using DataModels.Parameters;
using Newtonsoft.Json;

namespace FilesEvents.Folders.GetFolders
{
    public class GetFoldersParameters
    {
        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; }

        public string VariableName { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
