/*
 * Settings for reading a text file. The activity uses _Path, the JsonIgnore twin of Path, plus the
 * name of the variable that receives the text.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace FilesEvents.Files.TextFiles.ReadTextFile
{
    public class ReadTextFileParameters
    {
        #region Attributes

        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;

        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }

        /// <summary>
        /// The name of the variable that will hold the file's text.
        /// </summary>
        public string TextVariableName { get; set; }

        public Guid? IdNextActivityTrue { get; set; }

        #endregion
    }
}
